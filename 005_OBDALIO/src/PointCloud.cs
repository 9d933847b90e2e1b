/*
 * Draws a list of positions as a point-topology mesh whose sizes, colours and selected point come
 * from shader properties on the renderer's material. Points come from AddPoint, SetPoints or, when
 * Emiter is set, from sampling its position in Update; each change rebuilds the whole mesh. Points
 * added before Init are kept and meshed once it runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class PointCloud : MonoBehaviour
{
    [Tooltip("The number of points to emit in a second.")]
    public float EmissionsPerSecond = 10;

    public float StartSize = 0.1f;
    public float EndSize = 0.5f;

    public int SelectedIndex = -1;
    public float SelectedSize = 0.5f;

    MeshFilter _meshFilter;
    MeshRenderer _meshRenderer;
    Mesh _mesh;
    Material _material;

    public Transform Emiter;

    List<Vector3> _points = new List<Vector3>();

    float _lastTime;

    public Color StartColor;
    public Color EndColor;
    public Color SelectedColor;

    public Material Material;

    void Init()
    {
        if (_meshFilter) return;
        _lastTime = Time.time;
        _meshFilter = GetComponent<MeshFilter>();
        _meshRenderer = GetComponent<MeshRenderer>();
        _mesh = new Mesh();
        _meshFilter.mesh = _mesh;
        _meshRenderer.sharedMaterial = Material;
        // Reading renderer.material after assigning the shared one gives this renderer its own
        // material instance, so the property calls below leave other users of Material unchanged.
        _material = _meshRenderer.material;
        UpdateMesh();
    }

    void Start()
    {
        Init();
        if (_points.Count > 2) UpdateMesh();
    }

    void UpdateMesh()
    {
        // Skips the rebuild before Init and while fewer than two points exist; indices 0..n-1 make
        // every vertex one point.
        if (!_meshFilter || _points.Count < 2) return;
        _mesh.Clear();
        _mesh.vertices = _points.ToArray();
        _mesh.SetIndices(Enumerable.Range(0, _points.Count).ToArray(), MeshTopology.Points, 0);
        _meshFilter.mesh = _mesh;
        _material.SetFloat("_VertexCount", _points.Count);

        UpdateMaterial();
    }

    void UpdateMaterial()
    {
        _material.SetFloat("_StartSize", StartSize);
        _material.SetFloat("_EndSize", EndSize);
        _material.SetColor("_StartColor", StartColor);
        _material.SetColor("_EndColor", EndColor);
        _material.SetInt("_SelectedIndex", SelectedIndex);
        _material.SetFloat("_SelectedSize", SelectedSize);
        _material.SetColor("_SelectedColor", SelectedColor);
    }

    public void AddPoint(Vector3 position)
    {
        _points.Add(position);
        UpdateMesh();
    }

    public void SetPoints(IEnumerable<Vector3> points)
    {
        if (points.SequenceEqual(_points)) return;
        _points.Clear();
        _points.AddRange(points);
        UpdateMesh();
    }

    void Update()
    {
        // With EmissionsPerSecond at 10, a point is added at most every 0.1 s, and only if the
        // emitter has moved from the last point under Unity's approximate Vector3 inequality.
        if (Emiter && Time.time - _lastTime > 1f / EmissionsPerSecond && _points.LastOrDefault() != Emiter.position)
        {
            AddPoint(Emiter.position);
            _lastTime = Time.time;
        }
        // Material properties are pushed every frame, so inspector edits show without new points.
        UpdateMaterial();
    }
}
