/*
 * Returns a new array of all HandJointType values, built by reflection on each call.
 */
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class HandJointTypes
    {
        public static HandJointType[] GetTypes()
        {
            return System.Enum.GetValues(typeof(HandJointType)).Cast<HandJointType>().ToArray();
        }
    }
}
