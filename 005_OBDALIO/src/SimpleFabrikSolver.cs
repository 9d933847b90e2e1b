/*
 * Moves a chain of joints so its first joint sits at start and its last reaches toward end while
 * keeping segment lengths, using alternating backward and forward passes. lengths[i] is the
 * distance from joint i to joint i + 1, so it needs one entry fewer than there are joints. Solve
 * allocates the output and delegates to SolveTo.
 */
using UnityEngine;
using System;

public static class SimpleFabrikSolver
{
    public static Vector3[] Solve(Vector3[] positions, float[] lengths, Vector3 start, Vector3 end,
    int maxIterations = 25, float threshold = 0.001f)
    {
        if (positions == null || positions.Length < 2) return positions;
        Vector3[] result = new Vector3[positions.Length];
        SolveTo(positions, result, lengths, start, end, maxIterations, threshold);
        return result;
    }
    public static void SolveTo(Vector3[] srcPositions, Vector3[] dstPositions, float[] lengths, Vector3 start, Vector3 end,
    int maxIterations = 25, float threshold = 0.001f)
    {
        if (srcPositions == null || srcPositions.Length < 2) return;
        // A null destination also fails this test and throws.
        if (dstPositions?.Length != srcPositions.Length) throw new IndexOutOfRangeException("Destination vector is wrong size");

        float sqrThreshold = threshold * threshold;
        int lastBoneIndex = srcPositions.Length;

        // First copy the source into destination => to keep up to date all vectors with tree
        srcPositions.CopyTo(dstPositions, 0);

        for (int iteration = 0; iteration < maxIterations; iteration++)
        {
            // backward propagation
            dstPositions[lastBoneIndex - 1] = end;
            for (int i = lastBoneIndex - 2; i >= 0; --i)
            {
                Vector3 dir = (dstPositions[i] - dstPositions[i + 1]).normalized;
                dstPositions[i] = dstPositions[i + 1] + dir * lengths[i];
            }
            // forward propagation
            dstPositions[0] = start;
            for (int i = 1; i < lastBoneIndex; ++i)
            {
                Vector3 dir = (dstPositions[i] - dstPositions[i - 1]).normalized;
                dstPositions[i] = dstPositions[i - 1] + dir * lengths[i - 1];
            }
            // Stops once the tip is within threshold of end, comparing squared distances. An
            // unreachable target runs every iteration: joints at the origin and (1,0,0), length 1
            // and end (3,0,0) leave the tip at (1,0,0).
            if ((dstPositions[lastBoneIndex - 1] - end).sqrMagnitude < sqrThreshold) break;
        }
    }
}
