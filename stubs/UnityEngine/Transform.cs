// Stand-in for the Unity engine's Transform and RectTransform: ordered children, local and world
// position, rotation and scale through the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			bool was = gameObject.activeInHierarchy;
			SetParentSilently(newParent);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
			Engine.HierarchyChanged(gameObject, was);
		}

		internal void SetParentSilently(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		/// <summary>
		/// Builds the world point from rotation, lossy scale and position; Unity's TransformPoint
		/// uses the full world matrix, so the two differ when a rotated child sits under a
		/// non-uniformly scaled parent.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => rotation * Vector3.Scale(p, lossyScale) + position;
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}
		public Matrix4x4 localToWorldMatrix => new Matrix4x4 { position = position, rotation = rotation, scale = lossyScale };
		public Matrix4x4 worldToLocalMatrix => new Matrix4x4 { position = InverseTransformPoint(Vector3.zero), rotation = Quaternion.Inverse(rotation), scale = new Vector3(1 / lossyScale.x, 1 / lossyScale.y, 1 / lossyScale.z) };

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}
}
