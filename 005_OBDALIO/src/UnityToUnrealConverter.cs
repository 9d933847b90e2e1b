using UnityEngine;

[ExecuteAlways]
public class UnityToUnrealConverter : MonoBehaviour
{
	public Matrix4x4 UnrealLocalToWorldMatrix;
	public Matrix4x4 UnrealLocalToParentMatrix;

	public Vector3 Position;
	public Vector3 EulerRotation;
	public Vector3 LossyScale;

	public Vector3 LocalPosition;
	public Vector3 LocalEulerRotation;
	public Vector3 LocalScale;

	/// <summary>
	/// Recomputed every frame and on inspector edits, in edit mode and play mode.
	/// </summary>
	void Update()
	{ 
		ConvertTransformMatrix();
	}

	private void OnValidate()
	{
		ConvertTransformMatrix();
	}

	void Reset()
	{
		ConvertTransformMatrix();
	}

	void ConvertTransformMatrix()
	{
		Matrix4x4 worldMatrix = transform.localToWorldMatrix;

		// Convert to Unreal Left-Hand with scaling 100 for Local To World

		UnrealLocalToWorldMatrix = ConvertToUnrealMatrix( worldMatrix, 100f );

		// Convert to Unreal Left-Hand with scaling 100 for Local To Parent

		Matrix4x4 relativeToParentMatrix = worldMatrix;
		if ( transform.parent )
		{
			relativeToParentMatrix = ( transform.parent.worldToLocalMatrix * transform.localToWorldMatrix );
		}

		UnrealLocalToParentMatrix = ConvertToUnrealMatrix( relativeToParentMatrix, 100f );

		ExtractTransformFields( UnrealLocalToWorldMatrix, UnrealLocalToParentMatrix );
	}

	Matrix4x4 ConvertToUnrealMatrix( Matrix4x4 v, float scale = 100 )
	{
		// After transposing, v[r, c] reads the original element at [c, r].
		v = v.transpose;

		// Permutes rows and columns together, so the result's axes 0, 1, 2 take Unity's Z, X, Y.
		// The swap is cyclic, so handedness is unchanged. Unity's translation column stays in
		// column 3, reordered the same way.
		return new Matrix4x4()
		{
			[ 1, 0 ] = v[ 2, 0 ],
			[ 1, 1 ] = v[ 0, 0 ],
			[ 1, 2 ] = v[ 1, 0 ],
			[ 1, 3 ] = v[ 3, 0 ],

			[ 2, 0 ] = v[ 2, 1 ],
			[ 2, 1 ] = v[ 0, 1 ],
			[ 2, 2 ] = v[ 1, 1 ],
			[ 2, 3 ] = v[ 3, 1 ],

			[ 0, 0 ] = v[ 2, 2 ],
			[ 0, 1 ] = v[ 0, 2 ],
			[ 0, 2 ] = v[ 1, 2 ],
			[ 0, 3 ] = v[ 3, 2 ],

			[ 3, 0 ] = v[ 2, 3 ] * scale,
			[ 3, 1 ] = v[ 0, 3 ] * scale,
			[ 3, 2 ] = v[ 1, 3 ] * scale,
			[ 3, 3 ] = v[ 3, 3 ]
		};
	}

	/// <summary>
	/// Unity position (1, 2, 3) leaves the conversion as column 3 = (3, 1, 2), giving Position
	/// (300, 100, 200).
	/// </summary>
	void ExtractTransformFields( Matrix4x4 worldMatrix, Matrix4x4 localMatrix )
	{
		// Extract Position from Unreal World Matrix and scale it from meters to cms
		Position = ( worldMatrix.GetColumn( 3 ) * 100 );

		// Extract Scale from Unreal World Matrix
		LossyScale = new Vector3(
			worldMatrix.GetColumn( 0 ).magnitude,
			worldMatrix.GetColumn( 1 ).magnitude,
			worldMatrix.GetColumn( 2 ).magnitude
		);

		// Extract Rotation from Unreal World Matrix
		Quaternion rotation = worldMatrix.rotation;
		// Scale is read from column lengths, so a negative scale shows as positive. The Euler
		// angles are in Unity's convention, each from 0 to 360.
		EulerRotation = rotation.eulerAngles;

		// Position
		LocalPosition = ( localMatrix.GetColumn( 3 ) * 100 );

		// Scale 
		LocalScale = new Vector3(
			localMatrix.GetColumn( 0 ).magnitude,
			localMatrix.GetColumn( 1 ).magnitude,
			localMatrix.GetColumn( 2 ).magnitude
		);

		// Rotation
		rotation = localMatrix.rotation;
		LocalEulerRotation = rotation.eulerAngles;
	}
}
