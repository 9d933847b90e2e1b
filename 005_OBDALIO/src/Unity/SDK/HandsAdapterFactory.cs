/*
 * Builds one hands adapter from the type registered for a platform, falling back to
 * EmptyHandsAdapter with a warning when none was registered, and caches it for all later calls.
 * Register must therefore run before the first GetAdapter call to take effect.
 */
using System;
using System.Collections.Generic;
using OBDALIO.Core;
using OBDALIO.Unity.SDK.HandsAdapters;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
	public static class HandsAdapterFactory
	{
		public static IHandsAdapter GetAdapter()
		{
			return GetAdapter(Singleton<ServiceManager>.Instance.Platform);
		}

		public static IHandsAdapter GetAdapter(PlatformType platform)
		{
			// After the first call the platform argument is ignored.
			return _adapter ?? (_adapter = GeneratePlatformAdapter(platform));
		}

		private static IHandsAdapter GeneratePlatformAdapter(PlatformType platform)
		{
			if (!_adaptersByPlatform.TryGetValue(platform, out var adapterType))
			{
				Debug.LogWarning($"hands adapter for requested platform was not found: {platform}");
				adapterType = typeof(EmptyHandsAdapter);
			}

			Debug.Log("GeneratingHandsAdapter: " + adapterType.Name);
			
			return (IHandsAdapter)Activator.CreateInstance(adapterType);
		}

		public static void Register<T>(PlatformType platform) where T : IHandsAdapter, new()
		{
			Debug.Log($"RegisteringHandsAdapter: platform={platform}, type={typeof(T).Name}");
			// Add throws if this platform already has a type.
			_adaptersByPlatform.Add(platform, typeof(T));
		}
		
		private static IHandsAdapter _adapter;
		private static readonly Dictionary<PlatformType, Type> _adaptersByPlatform = new Dictionary<PlatformType, Type>();
	}
}
