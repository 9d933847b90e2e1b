/*
 * Builds a vertical wall mesh and an outline for a boundary polygon. Awake finds the child
 * LineRenderer. Start extrudes Points upward by Height into a quad strip and gives the mesh and
 * line one color. That color is red when Id matches the adapter's BoundaryName, otherwise the next
 * entry of a shared palette that refills once used up. Visible switches both renderers together
 * and needs Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class BoundaryVisualization : MonoBehaviour
    {
        private LineRenderer _line;
        private bool _visible;

        #pragma warning disable

        public string Id;
        public Vector3[] Points;
        public float Height;

        /// <summary>
        /// Gets or sets a value indicating whether this  <see cref="BoundaryVisualization" /> is visible
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set => UpdateVisibility(value);
        }

        /// <summary>
        /// Static, so consecutive boundaries take consecutive palette colors instead of each
        /// starting at green.
        /// </summary>
        static List<Color> _colors;

        /// <summary>
        /// Called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            _line = GetComponentInChildren<LineRenderer>();
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        void Start()
        {
            // With fewer than four points, Start builds no mesh and sets neither the line nor the
            // color.
            if (Points.Length < 4)
                return;

            var m = new Mesh();
            // Each point gets two vertices, ground and top, and each segment between neighbouring
            // points gets six indices. For example, 5 points give 10 vertices and 24 indices.
            var v = new Vector3[Points.Length * 2];
            var t = new int[(Points.Length - 1) * 6];
            var u = new Vector2[Points.Length * 2];

            // U runs from 0 to 1 along the strip; with 5 points the step is 0.25.
            var uAcc = 1.0f / (Points.Length - 1);

            for (var i = 0; i < Points.Length; i++)
            {
                var a = Points[i];
                var b = Points[i] + Height * Vector3.up;

                v[i * 2] = a;
                v[i * 2 + 1] = b;

                u[i * 2].x = i * uAcc;
                u[i * 2].y = 0;
                u[i * 2 + 1].x = i * uAcc;
                u[i * 2 + 1].y = 1;

                // The last point only adds vertices, because there is no following pair to close a
                // quad with.
                if (i == Points.Length - 1)
                    break;

                // Two triangles per segment: bottom i, bottom i+1, top i, then top i, bottom i+1,
                // top i+1.
                t[i * 6 + 0] = i * 2;
                t[i * 6 + 1] = i * 2 + 2;
                t[i * 6 + 2] = i * 2 + 1;

                t[i * 6 + 3] = i * 2 + 1;
                t[i * 6 + 4] = i * 2 + 2;
                t[i * 6 + 5] = i * 2 + 3;
            }

            m.vertices = v;
            m.triangles = t;
            m.uv = u;

            var c = GenerateRandomColor();

            GetComponent<MeshFilter>().mesh = m;
            GetComponent<MeshRenderer>().material.color = c;

            // The outline follows only the ground points, not the top edge.
            _line.positionCount = Points.Length;
            _line.SetPositions(Points);

            _line.material.color = c;
        }

        private void UpdateVisibility(bool value)
        {
            _visible = value;

            _line.enabled = value;
            GetComponent<MeshRenderer>().enabled = value;
        }

        private Color GenerateRandomColor()
        {
            var adapter = BoundaryAdapterFactory.GetAdapter();
            if (Id == adapter.BoundaryName)
                return Color.red;

            RefreshColors();

            // Takes and removes the front color; after seven non-red boundaries the list is empty,
            // and the next call refills it.
            var c = _colors[0];
            _colors.RemoveAt(0);

            return c;
        }
        
        private static void RefreshColors()
        {
            // Rebuilds the palette only when it is missing or used up, so partly used colors are
            // not reset.
            if(_colors != null && _colors.Count > 0)
                return;
            
            _colors = new List<Color>()
            {
                Color.green,
                Color.blue,
                Color.yellow,
                Color.grey,
                Color.cyan,
                Color.magenta,
                Color.white
            };
        }
    }
}
