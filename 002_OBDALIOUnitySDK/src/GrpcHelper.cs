/*
 * Reads or writes a public instance property or field of an object by name, turning every failure
 * into an RpcException.
 */
using System;
using System.Reflection;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
	internal static class GrpcHelper
	{
		private const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;

		/// <summary>
		/// Properties are looked up before fields, so a property wins when both share the name. The
		/// returned tuple holds the getter, the setter and the member's type, which SetFieldValue
		/// uses to convert incoming bytes.
		/// </summary>
		private static ( Func<object, object> get, Action<object, object> set, Type type ) FindGetSet( object item, string fieldName )
		{
			var type = item.GetType();

			// Search for the field in member property
			var property = type.GetProperty( fieldName, flags );
			if ( property != null )
				return ( property.GetValue, property.SetValue, property.PropertyType );

			// Search for the field in member field
			var field = type.GetField( fieldName, flags );
			if ( field != null )
				return ( field.GetValue, field.SetValue, field.FieldType );

			// Does not exist!
			throw new RpcException( new Status( StatusCode.NotFound, $"Could not find feild name: {fieldName}" ) );
		}

		public static object GetFieldValue<T>( T item, string fieldName )
		{
			try
			{
				if ( item == null )
					throw new RpcException( new Status( StatusCode.Unimplemented, $"{typeof( T ).Name} is null" ) );

				( var get, Action<object, object> set, Type type ) = FindGetSet( item, fieldName );

				var value = get( item );
				if ( value == null )
					throw new RpcException( new Status( StatusCode.OutOfRange, $"Field {fieldName} return a null reference" ) );

				return value;
			}
			catch ( Exception ex )
			{
				// Every failure, including the RpcExceptions thrown above, reaches the caller as
				// FailedPrecondition with the inner message. The NotFound, Unimplemented and
				// OutOfRange codes therefore do not reach the caller.
				throw new RpcException( new Status( StatusCode.FailedPrecondition, $"Exception thrown: {ex.Message}" ) );
			}
		}

		public static void SetFieldValue<T>( T item, string fieldName, byte[] bytes )
		{
			try
			{
				if ( item == null )
					throw new RpcException( new Status( StatusCode.Unimplemented, $"{typeof( T ).Name} is null" ) );

				( var get, Action<object, object> set, Type type ) = FindGetSet( item, fieldName );

				// ConvertToType turns the raw bytes into the member's declared type before the
				// setter runs.
				var value = bytes.ConvertToType( type );
				set( item, value );
			}
			catch ( Exception ex )
			{
				throw new RpcException( new Status( StatusCode.FailedPrecondition, $"Exception thrown: {ex.Message}" ) );
			}
		}
	}
}
