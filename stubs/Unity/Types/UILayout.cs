// Stand-in for the Unity engine (UnityEngine.UI layout, CanvasScaler, GraphicRaycaster): plain fields, no layout engine, raycasts find nothing.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutElement
	{
	}
	public interface ILayoutController { }
	public interface ILayoutGroup : ILayoutController { }

	[RequireComponent(typeof(Canvas)), ExecuteAlways, DisallowMultipleComponent]
	public partial class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
		public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
		public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }

		[SerializeField] ScaleMode m_UiScaleMode;
		[SerializeField] protected float m_ReferencePixelsPerUnit = 100f, m_ScaleFactor = 1f;
		[SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
		[SerializeField] protected ScreenMatchMode m_ScreenMatchMode;
		[SerializeField] protected float m_MatchWidthOrHeight;
		[SerializeField] protected Unit m_PhysicalUnit = Unit.Points;
		[SerializeField] protected float m_FallbackScreenDPI = 96f,m_DefaultSpriteDPI = 96f;

		protected CanvasScaler() { }
		public Vector2 referenceResolution
		{
			get => m_ReferenceResolution;
			set
			{
				m_ReferenceResolution = value;
				const float k_MinimumResolution = 0.00001f;
				if (m_ReferenceResolution.x > -k_MinimumResolution && m_ReferenceResolution.x < k_MinimumResolution) m_ReferenceResolution.x = k_MinimumResolution * Mathf.Sign(m_ReferenceResolution.x);
				if (m_ReferenceResolution.y > -k_MinimumResolution && m_ReferenceResolution.y < k_MinimumResolution) m_ReferenceResolution.y = k_MinimumResolution * Mathf.Sign(m_ReferenceResolution.y);
			}
		}

		Canvas m_Canvas;
		protected override void OnEnable() { base.OnEnable(); m_Canvas = GetComponent<Canvas>(); Handle(); }
		protected virtual void Update() => Handle();

		protected virtual void Handle()
		{
			if (m_Canvas == null || !m_Canvas.isRootCanvas) return;
			if (m_Canvas.renderMode == RenderMode.WorldSpace) { m_Canvas.referencePixelsPerUnit = m_ReferencePixelsPerUnit; return; }
			switch (m_UiScaleMode)
			{
				case ScaleMode.ConstantPixelSize: HandleConstantPixelSize(); break;
				case ScaleMode.ScaleWithScreenSize: HandleScaleWithScreenSize(); break;
				case ScaleMode.ConstantPhysicalSize: HandleConstantPhysicalSize(); break;
			}
		}
		protected virtual void HandleConstantPixelSize() { SetScaleFactor(m_ScaleFactor); SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit); }
		protected virtual void HandleScaleWithScreenSize()
		{
			Vector2 screenSize = new Vector2(Screen.width, Screen.height);
			if (screenSize.x <= 0f || screenSize.y <= 0f) return;
			float scale;
			switch (m_ScreenMatchMode)
			{
				case ScreenMatchMode.Expand: scale = Mathf.Min(screenSize.x / m_ReferenceResolution.x, screenSize.y / m_ReferenceResolution.y); break;
				case ScreenMatchMode.Shrink: scale = Mathf.Max(screenSize.x / m_ReferenceResolution.x, screenSize.y / m_ReferenceResolution.y); break;
				default:
					{
						float logWidth = Mathf.Log(screenSize.x / m_ReferenceResolution.x, 2f);
						float logHeight = Mathf.Log(screenSize.y / m_ReferenceResolution.y, 2f);
						scale = Mathf.Pow(2f, Mathf.Lerp(logWidth, logHeight, m_MatchWidthOrHeight));
						break;
					}
			}
			SetScaleFactor(scale);
			SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit);
		}
		protected virtual void HandleConstantPhysicalSize()
		{
			float currentDpi = Screen.dpi > 0f ? Screen.dpi : m_FallbackScreenDPI;
			float targetDPI = 1f;
			switch (m_PhysicalUnit)
			{
				case Unit.Centimeters: targetDPI = 2.54f; break;
				case Unit.Millimeters: targetDPI = 25.4f; break;
				case Unit.Inches: targetDPI = 1f; break;
				case Unit.Points: targetDPI = 72f; break;
				case Unit.Picas: targetDPI = 6f; break;
			}
			SetScaleFactor(currentDpi / targetDPI);
			SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit * targetDPI / m_DefaultSpriteDPI);
		}
		protected void SetScaleFactor(float scaleFactor) { if (m_Canvas != null) m_Canvas.scaleFactor = scaleFactor; }
		protected void SetReferencePixelsPerUnit(float referencePixelsPerUnit) { if (m_Canvas != null) m_Canvas.referencePixelsPerUnit = referencePixelsPerUnit; }
	}
}
