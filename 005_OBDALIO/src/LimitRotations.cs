/*
 * Clamps a transform's local Euler angles on the chosen axes between MinEulerAngles and
 * MaxEulerAngles, in the editor too; it runs each frame only when ApplyOnUpdate is set, otherwise
 * only when ApplyLimits is called.
 */
using UnityEngine;
[ExecuteInEditMode]
public class LimitRotations : MonoBehaviour
{
    public Vector3 OriginalLocalEulerAngles;
    public Vector3 MinEulerAngles;
    public Vector3 MaxEulerAngles;

    public bool LimitX, LimitY, LimitZ;
    public bool ApplyOnUpdate = false;
    void Reset()
    {
        OriginalLocalEulerAngles = transform.localEulerAngles;
        MinEulerAngles = OriginalLocalEulerAngles;
        MaxEulerAngles = MinEulerAngles;
    }
    /// <summary>
    /// Moves an angle above 180 into the negative range so it compares with signed limits; Unity
    /// reports local angles in 0 to 360, so 350 becomes -10.
    /// </summary>
    float Fix(float x)
    {
        return x > 180 ? x - 360 : (x < -180 ? x + 360 : x);
    }
    Vector3 Fix(Vector3 v)
    {
        return new Vector3(Fix(v.x), Fix(v.y), Fix(v.z));
    }
    public void ApplyLimits()
    {
        Vector3 rot = Fix(transform.localEulerAngles);
        var min = Fix(MinEulerAngles);
        var max = Fix(MaxEulerAngles);
        // Bounds are ordered per axis after wrapping, so reversed limits still clamp: min 30 and
        // max 340 become 30 and -20, giving a range of -20 to 30.
        var safeMin = new Vector3(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Min(min.z, max.z));
        var safeMax = new Vector3(Mathf.Max(min.x, max.x), Mathf.Max(min.y, max.y), Mathf.Max(min.z, max.z));
        if (LimitX) rot.x = Mathf.Clamp(rot.x, safeMin.x, safeMax.x);
        if (LimitY) rot.y = Mathf.Clamp(rot.y, safeMin.y, safeMax.y);
        if (LimitZ) rot.z = Mathf.Clamp(rot.z, safeMin.z, safeMax.z);
        transform.localEulerAngles = rot;
    }

    void Update()
    {
        if (ApplyOnUpdate) ApplyLimits();
    }
}
