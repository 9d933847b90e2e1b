/*
 * One case runs per row of Files: the file descriptor is fetched by reflection, its message, enum
 * and service descriptors are matched to their C# types, then the row's sample is serialized and
 * parsed back.
 */
using System;
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.DGS;
using OBDALIO.GRPC.OMS;
using OBDALIO.Unity.SDK;
using Xunit;

namespace OBDALIO.Tests
{
    // The generated contract of 004: each file's descriptor builds with its imports, every message
    // class and service class sits at its index, every C# enum agrees with its descriptor, and a
    // message survives a round trip through its parser.
    public class ContractTests
    {
        public static TheoryData<Type, IMessage> Files => new TheoryData<Type, IMessage>
        {
            { typeof(AR51CoreReflection), new Vector3 { X = 1, Y = 2, Z = 3 } },
            { typeof(OmsReflection), new ComponentDescriptor { Id = "d", Type = ComponentType.Dgscomponent, Platform = PlatformType.Quest, Services = { "GameService" } } },
            { typeof(DgsEnumsReflection), new GetTransformRequest { GameObjectId = 7, Type = TransformTypes.Rotation } },
            { typeof(DgsReflection), new TwoHandsInfoResponse { LeftHandInfo = new HandInfoResponse { Handedness = HandednessTypes.LeftHand, IsTracked = true } } },
            { typeof(CvsReflection), new SkeletonReply { Id = "s", HeadLocalRotation = new Quaternion { W = 1 }, MultiControllerInfo = new MultiControllerInfoRequest { LeftController = new ControllerInfoRequest { Buttons = { ControllerButton.Trigger } } } } },
            { typeof(TrackingServiceReflection), new Int32Message { Value = 640 } },
        };

        [Theory]
        [MemberData(nameof(Files))]
        public void DescriptorBuildsAndMessageRoundTrips(Type reflection, IMessage sample)
        {
            // Read by name; a class with no static Descriptor property would make the GetValue
            // call throw.
            var file = (FileDescriptor)reflection.GetProperty("Descriptor").GetValue(null);

            // Same, not Equal: a new instance must report the file's own descriptor object.
            Assert.All(file.MessageTypes, t => Assert.Same(t, ((IMessage)Activator.CreateInstance(t.ClrType)).Descriptor));
            // Enum.GetName maps each proto number to its C# member, whose OriginalName must be the
            // proto value name.
            Assert.All(file.EnumTypes, e => Assert.All(e.Values, v => Assert.Equal(v.Name, e.ClrType.GetField(Enum.GetName(e.ClrType, v.Number)).GetCustomAttribute<OriginalNameAttribute>().Name)));
            // The service class must sit in the reflection class's namespace and assembly, named
            // as the proto service.
            Assert.All(file.Services, s => Assert.Same(s, reflection.Assembly.GetType(reflection.Namespace + "." + s.Name).GetProperty("Descriptor").GetValue(null)));
            // The round trip uses the sample's own descriptor, so a row's sample need not belong
            // to that row's file.
            Assert.Equal(sample, sample.Descriptor.Parser.ParseFrom(sample.ToByteArray()));
        }
    }
}
