/*
 * Snapshot of one controller's state: its type, whether it is detected, its local-to-world matrix
 * and four button flags. The constructor requires only the type; every other field has a default.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public struct ControllerInfo
    {
        public ControllerType ControllerType;
        public bool IsDetected;
        public Matrix4x4 LocalToWorld;

        public bool ButtonOneIsPressed;
        public bool ButtonTwoIsPressed;
        public bool IndexTriggerIsPressed;
        public bool HandTriggerIsPressed;

        public ControllerInfo(ControllerType controllerType
            , bool isDetected = false
            , Matrix4x4? localToWorld = null
            , bool buttonOneIsPressed = false
            , bool buttonTwoIsPressed = false
            , bool indexTriggerIsPressed = false
            , bool handTriggerIsPressed = false
            )
        {
            ControllerType = controllerType;

            IsDetected = isDetected;
            // A null argument gives the identity matrix rather than the all-zero default matrix.
            LocalToWorld = localToWorld ?? Matrix4x4.identity;
            ButtonOneIsPressed = buttonOneIsPressed;
            ButtonTwoIsPressed = buttonTwoIsPressed;
            IndexTriggerIsPressed = indexTriggerIsPressed;
            HandTriggerIsPressed = handTriggerIsPressed;
        }
    }
}
