/*
 * Relays save and disable requests from an anchor's visuals to listeners. RequestSave raises the
 * C# OnSaveRequest event with this instance as sender, and RequestDisable invokes the UnityEvent
 * assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OBDALIO.Unity.SDK
{
    public class AnchorVisualization : MonoBehaviour
    {
#pragma warning restore
        public event System.EventHandler OnSaveRequest;
        public UnityEvent OnDisableRequest;
    
        public void RequestDisable()
        {
            OnDisableRequest?.Invoke();
        }
    
        public void RequestSave()
        {
            OnSaveRequest?.Invoke(this, System.EventArgs.Empty);
        }
    
        /// <summary>
        /// Returns this so a handler can be attached in the same expression that creates or finds
        /// the visualization.
        /// </summary>
        public AnchorVisualization CallOnSaveRequest(System.EventHandler handler)
        {
            OnSaveRequest += handler;
            return this;
        }
    }
}
