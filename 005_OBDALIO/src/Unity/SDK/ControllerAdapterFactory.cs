using System;
using System.Collections.Generic;
using OBDALIO.Unity.SDK.ControllerAdapters;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class ControllerAdapterFactory
    {
        static ControllerAdapterFactory()
        {
            _adaptersByPlatform = new Dictionary<OBDALIO.Core.PlatformType, Type>();
#if UNITY_ANDROID && !UNITY_EDITOR
            Register<OculusControllerAdapter>(OBDALIO.Core.PlatformType.Quest);
            Register<OculusControllerAdapter>(OBDALIO.Core.PlatformType.QuestNative);
            Register<OculusControllerAdapter>(OBDALIO.Core.PlatformType.Gamma);
#endif
#if HAS_STEAMVR_ASSET && UNITY_EDITOR_WIN
            Register<SteamVRControllerAdapter>(OBDALIO.Core.PlatformType.WindowsOpenVR);
#endif
        }

        private static IControllerAdapter _adapter;

        public static IControllerAdapter GetAdapter()
        {
            return GetAdapter(ServiceManager.Instance.Platform);
        }

        public static IControllerAdapter GetAdapter(OBDALIO.Core.PlatformType platform)
        {
            return _adapter ?? (_adapter = GeneratePlatformAdapter(platform));
        }

        private static IControllerAdapter GeneratePlatformAdapter(OBDALIO.Core.PlatformType platform)
        {
            if (!_adaptersByPlatform.TryGetValue(platform, out var type))
            {
                Debug.LogWarning($"hands adapter for requested platform was not found: {platform}");
                type = typeof(EmptyControllerAdapter);
            }
            Debug.Log("GeneratingHandsAdapter: " + type.Name);
            return (IControllerAdapter)Activator.CreateInstance(type);
        }

        public static void Register<T>(OBDALIO.Core.PlatformType platform) where T : IControllerAdapter, new()
        {
            UnityEngine.Debug.Log($"RegisteringHandsAdapter: platform={platform}, type={typeof(T).Name}");
            _adaptersByPlatform.Add(platform, typeof(T));
        }

        private static readonly Dictionary<OBDALIO.Core.PlatformType, Type> _adaptersByPlatform;
    }
}
