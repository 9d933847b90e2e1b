/*
 * Builds a floating text label for a person id. CreateLabel makes a root object under the owner,
 * carrying FaceCamera and a ConstrainPosition whose Source is the given joint. It adds a
 * world-space canvas half a unit above that root and fills the canvas with bold text showing the
 * id, then returns the root to the caller.
 */
using OBDALIO.Unity.SDK.Components;
using OBDALIO.Unity.SDK.Exporters;
using UnityEngine;
using UnityEngine.UI;

namespace OBDALIO.Unity.SDK.Utilities
{
	internal static class PersonIdLabelFactory
	{
		public static GameObject CreateLabel(string id, GameObject owner, Transform parentJoint)
		{
			var label = new GameObject("PersonId");
			label.AddComponent<DontExportTag>();
			var faceCamera = label.AddComponent<FaceCamera>();
			var posConstraint = label.AddComponent<ConstrainPosition>();

			posConstraint.Source = parentJoint;

			label.transform.SetParent(owner.transform);
			label.transform.localRotation = Quaternion.identity;

			var canvasObject = new GameObject("LabelCanvas");
			canvasObject.transform.SetParent(label.transform);
			// The offset is in the label's local space and is added to the canvas's default local
			// position.
			canvasObject.transform.localPosition += Vector3.up * 0.5f;

			var canvas = canvasObject.AddComponent<Canvas>();
			canvas.renderMode = RenderMode.WorldSpace;
			canvas.worldCamera = Camera.main;

			var rect = canvas.GetComponent<RectTransform>();
			rect.sizeDelta = new Vector2(2.5f, 0.35f);
			var idGameObject = new GameObject("PersonIdLabel");
			var text = idGameObject.AddComponent<Text>();

			text.rectTransform.SetParent(canvas.transform);
			text.rectTransform.anchorMin = new Vector2(0, 0);
			text.rectTransform.anchorMax = new Vector2(1, 1);
			text.rectTransform.pivot     = new Vector2(0.5f, 0.5f);
			text.rectTransform.offsetMin = new Vector2(0, 0);
			text.rectTransform.offsetMax = new Vector2(0, 0);
			text.rectTransform.anchoredPosition3D = new Vector3(0, 0, 0);
			// The text rect stretches to fill the 2.5 by 0.35 canvas and is then scaled by 0.01;
			// with overflow on both axes, the 32-point glyphs still draw beyond that small rect.
			text.transform.localScale = new Vector3(0.01f, 0.01f, 1);
			text.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			text.text = id;
			// A new dynamic font is created on every call.
			text.font = Font.CreateDynamicFontFromOSFont("Arial", 32);
			text.fontStyle = FontStyle.Bold;
			text.fontSize = 32;
			text.alignment = TextAnchor.MiddleCenter;
			text.horizontalOverflow = HorizontalWrapMode.Overflow;
			text.verticalOverflow = VerticalWrapMode.Overflow;

			return label;
		}
	}
}
