/*
 * Receives string callbacks from a Java streaming interface on Android and writes each string to
 * both the Unity log and standard output.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;

namespace OBDALIO.Unity.SDK.CameraAdapters.Android
{
    public sealed class AndroidPluginStreamingCallback : AndroidJavaProxy
    {
        public AndroidPluginStreamingCallback() : base("com.example.nativecameraunityplugin.StreamingCallback")
        {
        }
        
        public void OnData(string data)
        {
            Debug.Log(data);
            Console.WriteLine(data);
        }
    }
}
