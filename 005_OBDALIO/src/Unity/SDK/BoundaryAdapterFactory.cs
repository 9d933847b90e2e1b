using System;
using System.Collections.Generic;
using OBDALIO.Unity.SDK.BoundaryAdapters;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class BoundaryAdapterFactory
    {
        static BoundaryAdapterFactory()
        {
            _adaptersByPlatform = new Dictionary<OBDALIO.Core.PlatformType, Type>();
#if UNITY_ANDROID && !UNITY_EDITOR
            Register<GammaBoundaryAdapter>(OBDALIO.Core.PlatformType.Gamma);
            Register<QuestBoundaryAdapter>(OBDALIO.Core.PlatformType.Quest);
            Register<QuestBoundaryAdapter>(OBDALIO.Core.PlatformType.QuestNative);
#endif
        }

        private static IBoundaryAdapter _adapter;

        public static IBoundaryAdapter GetAdapter()
        {
            return GetAdapter(ServiceManager.Instance.Platform);
        }

        public static IBoundaryAdapter GetAdapter(OBDALIO.Core.PlatformType platform)
        {
            return _adapter ?? (_adapter = GeneratePlatformAdapter(platform));
        }

        private static IBoundaryAdapter GeneratePlatformAdapter(OBDALIO.Core.PlatformType platform)
        {
            if (!_adaptersByPlatform.TryGetValue(platform, out var type))
            {
                Debug.LogWarning($"boundary adapter for requested platform was not found: {platform}");
                type = typeof(DefaultBoundaryAdapter);
            }
            UnityEngine.Debug.Log("GeneratingBoundaryAdapter: " + type.Name);
            return (IBoundaryAdapter)Activator.CreateInstance(type);
        }

        public static void Register<T>(OBDALIO.Core.PlatformType platform) where T : IBoundaryAdapter, new()
        {
            Debug.Log($"RegisteringBoundaryAdapter: platform={platform}, type={typeof(T).Name}");
            _adaptersByPlatform[platform] = typeof(T);
        }

        private static readonly Dictionary<OBDALIO.Core.PlatformType, Type> _adaptersByPlatform;
    }
}
