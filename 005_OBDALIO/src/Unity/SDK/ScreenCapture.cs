/*
 * Copies a camera's image into the Texture2D exposed as Texture, in one of two modes. With
 * CaptureOnUpdate set, Update renders the Camera on this GameObject into a temporary render
 * texture of Width by Height and reads it back every frame. Otherwise OnPostRender reads the
 * active render target at screen size. Unity's built-in pipeline invokes OnPostRender, and with a
 * scriptable pipeline the endFrameRendering hook registered in Start calls it.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace OBDALIO.Unity.SDK {
    /// <summary>
    /// Captures a texture from the camera's view.
    /// </summary>
    public class ScreenCapture : MonoBehaviour {
        RenderTexture _rt;
        Texture2D _texture;
        Camera _camera;
        /// <summary>
        /// Zero means screen size, filled in by Start.
        /// </summary>
        public int Width;
        public int Height;
        //To use this script without Coroutines or time-delay, attach it to a Perspective Camera and enable CaptureOnUpdate
        public bool CaptureOnUpdate;

        public Texture2D Texture => _texture;

        void RenderCapture(ScriptableRenderContext context, Camera[] cameras)
        {
            OnPostRender();
        }

        void Start() {
            _camera = GetComponent<Camera>();

            if(Width == 0)
                Width = Screen.width;
            if(Height == 0)
                Height = Screen.height;
            
            if (RenderPipelineManager.currentPipeline != null)
            {
                // Registered only when a scriptable pipeline is active at Start; OnDestroy
                // unregisters under the same condition.
                RenderPipelineManager.endFrameRendering += RenderCapture;
            }
        }

        void OnDestroy() {
            if (RenderPipelineManager.currentPipeline != null)
            {
                RenderPipelineManager.endFrameRendering -= RenderCapture;
            }
            CaptureOnUpdate = false;
            StopAllCoroutines();
            // The texture and the temporary render texture are created by this component, so they
            // are released here.
            if (_texture)
                Destroy(_texture);
            if (_rt)
                RenderTexture.ReleaseTemporary(_rt);
        }

        void SingleCapture() {
            // Reallocates when the texture is missing or Width or Height changed since the last
            // capture.
            if (!_texture || _texture.width != Width || _texture.height != Height) {
                if (_texture)
                    Destroy(_texture);
                if (_rt)
                    RenderTexture.ReleaseTemporary(_rt);
                _texture = new Texture2D(Width, Height);
                _rt = RenderTexture.GetTemporary(Width, Height, 24);
            }
            _camera.targetTexture = _rt;
            // ReadPixels copies from RenderTexture.active, so the render texture must be active
            // before reading.
            RenderTexture.active = _rt;
            _camera.Render(); // Manually render the camera!
            _texture.ReadPixels(new Rect(0, 0, Width, Height), 0, 0);
            // Uploads the read pixels to the GPU copy of the texture.
            _texture.Apply(updateMipmaps: false);
            RenderTexture.active = null;
            _camera.targetTexture = null; // Revert back to its regular render pipeline
        }

        public void Update() {
            if (!CaptureOnUpdate)
                return;
            SingleCapture();

        }

        //Captures image after OnPostRender event. This may be delayed by a  few frames.
        void OnPostRender() {
            if (CaptureOnUpdate)
                return;

            // Sized to the screen, not to Width and Height.
            if (!_texture || _texture.width != Screen.width || _texture.height != Screen.height) {
                if (_texture)
                    Destroy(_texture);
                _texture = new Texture2D(Screen.width, Screen.height);
            }
            _texture.ReadPixels(new Rect(0, 0, _texture.width, _texture.height), 0, 0);
            _texture.Apply(updateMipmaps: false);
        }
    }
}
