using System;
using System.Collections.Generic;
using OBDALIO.Core;
using OBDALIO.Unity.SDK.CameraAdapters;
using UnityEngine;
namespace OBDALIO.Unity.SDK
{
    public static class CameraAdapterFactory
    {
        static CameraAdapterFactory()
        {
            _adaptersByPlatform = new Dictionary<PlatformType, Type>();
#if UNITY_ANDROID && !UNITY_EDITOR
            Register<AndroidCameraAdapter>(PlatformType.AndroidTablet);
            Register<AndroidCameraAdapter>(PlatformType.MetaQuest);
#endif
            Register<DesktopCameraAdapter>(PlatformType.Desktop);
        }

        /// <summary>
        /// Filled only through Register; an unregistered platform falls back to
        /// DefaultCameraAdapter.
        /// </summary>
        private static readonly Dictionary<PlatformType, Type> _adaptersByPlatform;
        private static CameraAdapter _adapter;

        public static CameraAdapter GetAdapter()
            => GetAdapter(Singleton<ServiceManager>.Instance.Platform);
        
        public static CameraAdapter GetAdapter(PlatformType platform)
            => _adapter ?? (_adapter = GeneratePlatformAdapter(platform));

        private static CameraAdapter GeneratePlatformAdapter(PlatformType platform)
        {
            if (!_adaptersByPlatform.TryGetValue(platform, out Type adapterType))
            {
                Debug.LogWarning($"camera adapter for requested platform was not found: {platform}");
                adapterType = typeof(DefaultCameraAdapter);
            }

            try
            {
                Debug.Log($"GeneratingCameraAdapter: {adapterType.Name}");
                // Needs a public parameterless constructor, which Register enforces with new().
                return (CameraAdapter) Activator.CreateInstance(adapterType);
            }
            catch (Exception e)
            {
                Debug.LogError($"failed to generate requested camera adapter ( {platform}) \n{e.Message}\n{e.StackTrace}");
                return new DefaultCameraAdapter();
            }
        }

        public static void Register<T>(PlatformType platform) 
            where T : CameraAdapter, new()
        {
            Debug.Log($"RegisteringCameraAdapter: platform={platform}, type={typeof(T).Name}");
            // Dictionary.Add throws ArgumentException if the platform is registered twice.
            _adaptersByPlatform.Add(platform, typeof(T));
        }
    }
}
