/*
 * Maps a world position to coordinates relative to the centre of a Canvas found in the scene. It
 * goes through viewport space and scales by the canvas's sizeDelta, and uses Camera.main when no
 * camera is passed.
 */
using UnityEngine;

namespace QuaneTro{
public static class CanvasHelper
	{
		public static Vector2 WorldToCanvas (Vector3 world_position, Camera camera = null)
		{
			Canvas canvas = (Canvas)GameObject.FindObjectOfType(typeof(Canvas));
			
			if (camera == null)
			{
				camera = Camera.main;
			}
			
			Vector3 viewport_position = camera.WorldToViewportPoint (world_position);
			RectTransform canvas_rect = canvas.GetComponent<RectTransform>();
        
			// Viewport (0.5, 0.5) maps to (0, 0). On a 1920 by 1080 canvas, viewport (1, 1) maps
			// to (960, 540).
			return new Vector2(
				(viewport_position.x * canvas_rect.sizeDelta.x) - (canvas_rect.sizeDelta.x * 0.5f),
				(viewport_position.y * canvas_rect.sizeDelta.y) - (canvas_rect.sizeDelta.y * 0.5f));
		}
	}
}
