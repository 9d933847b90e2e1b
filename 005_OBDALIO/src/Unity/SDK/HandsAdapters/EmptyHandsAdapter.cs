/*
 * Placeholder hands adapter that reports "NoSource" and returns shared empty arrays, so callers
 * get no joints rather than null.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.HandsAdapters
{
    public class EmptyHandsAdapter : IHandsAdapter
    {
        public string SourceDevice => "NoSource";
        public HandJointInfo[] GetRightJointInfos() => Array.Empty<HandJointInfo>();
        public HandJointInfo[] GetLeftJointInfos() => Array.Empty<HandJointInfo>();
    }
}
