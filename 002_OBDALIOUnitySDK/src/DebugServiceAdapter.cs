/*
 * Bridges a debug field registry to gRPC. GetAllFields copies every field's category, name, type
 * and value into a FieldInfo list and turns each value into a string. SetField does the reverse:
 * it parses the string back according to its declared type and hands new metadata to the service.
 * Type enums are cast numerically between the gRPC and DTO forms, so the two enums must keep
 * matching numeric values.
 */
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using OBDALIO.Utilities.DataTransferObjects;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
	using FieldTypeEnum = GRPC.DGS.FieldTypeEnum;
	using FieldMetadata = Utilities.DataTransferObjects.FieldMetadata;

	internal class DebugServiceAdapter : DebugService.DebugServiceBase, IAdapter
	{
		private DebugServiceImpl _debugService;

		public bool LogRequests { get; set; }

		public DebugServiceAdapter(DebugServiceImpl configurationService)
		{
			_debugService = configurationService;
		}

		public override Task<FieldInfos> GetAllFields(Empty request, ServerCallContext context)
		{
			var result = new FieldInfos();
			foreach (var field in _debugService.GetAllFields())
			{
				result.Fields.Add(new FieldInfo
				{
					Category = field.Category,
					Name = field.Name,
					Type = (FieldTypeEnum)field.Type,
					Value = field.Value + ""
				});
			}
			return Task.FromResult(result);
		}

		public override Task<Empty> SetField(FieldInfo request, ServerCallContext context)
		{
			var fieldMetadata = new FieldMetadata(request.Category, request.Name, ParseValue(request), (FieldType)request.Type);
			_debugService.SetField(fieldMetadata);
			return Task.FromResult(new Empty());
		}

		/// <summary>
		/// Only the four listed types are handled, and any other type throws. bool.Parse,
		/// float.Parse and int.Parse throw on text that does not fit the type, and the numeric
		/// parses use the current culture's format.
		/// </summary>
		private static object ParseValue(FieldInfo request)
		{
			switch (request.Type)
			{
				case FieldTypeEnum.BooleanType: return bool.Parse(request.Value);
				case FieldTypeEnum.Float32Type: return float.Parse(request.Value);
				case FieldTypeEnum.Int32Type: return int.Parse(request.Value);
				case FieldTypeEnum.StringType: return request.Value;
			}
			throw new System.Exception();
		}
	}
}
