using System;
using System.Net;
using Xunit;

namespace OBDALIO.Tests
{
    /// <summary>
    /// 001's byte marshalling, which carries transforms, guardians and component fields over the
    /// wire, and the broadcast address that discovery sends to.
    /// </summary>
    public class UtilitiesTests
    {
        public static TheoryData<object> Values => new() { 1.5f, "héllo", new[] { 1f, -2f, 3.25f } };

        [Theory]
        [MemberData(nameof(Values))]
        public void Values_round_trip_through_bytes(object value)
        {
            Assert.Equal(value, value.ConvertToBytes().ConvertToType(value.GetType()));
        }

        [Fact]
        public void An_array_is_read_from_an_offset_for_the_given_byte_count()
        {
            var bytes = new[] { 9f, 1f, 2f, 9f }.ConvertToBytes();

            Assert.Equal(new[] { 1f, 2f }, bytes.ConvertToArray<float>(offset: 4, byteCount: 8));
        }

        [Fact]
        public void The_broadcast_address_keeps_the_network_part_and_sets_the_host_bits()
        {
            Assert.Equal(IPAddress.Parse("10.51.255.255"),
                NetworkUtils.GetBroadcastAddress(IPAddress.Parse("10.51.0.1"), IPAddress.Parse("255.255.0.0")));
        }
    }
}
