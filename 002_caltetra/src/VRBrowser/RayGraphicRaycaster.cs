/*
 * Casts the ray supplied by the current input config into a canvas's UI graphics, in place of the
 * usual screen-point raycast, so a ray that is not tied to the screen can hit world-space UI. The
 * instance Raycast first finds a blocking distance from 3D and/or 2D physics. It then calls the
 * static Raycast, which gathers graphics whose rect the ray crosses, sorted by depth. Each of
 * those is turned into a RaycastResult when it passes the orientation check and lies nearer than
 * the blocker. Static scratch lists and the corner buffer are shared by all instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace VRBrowser
{
	internal class RayGraphicRaycaster : GraphicRaycaster
	{
		/// <summary>
		/// Scratch buffer reused on every Raycast call and cleared before each use.
		/// </summary>
		[NonSerialized]
		private List<Graphic> m_RaycastResults = new List<Graphic>();

		private Canvas mCanvas;

		/**
		 * 缓存本物体上的Canvas组件
		 */
		private Canvas canvas
		{
			get
			{
				// Looks the Canvas up once; if none exists, GetComponent runs again on every
				// access.
				if (mCanvas == null) 
				{
					mCanvas = GetComponent<Canvas>();
				}

				return mCanvas;
			}
		}


		public override Camera eventCamera
		{
			get
			{
				// The first access with no world camera assigns one to the canvas, so later calls
				// reuse it.
				if (canvas.worldCamera == null) 
				{
					if (Camera.main != null)
					{
						canvas.worldCamera = Camera.main;
					}
					else //主照相机是找不到的
					{
						canvas.worldCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
					}
				}

				return canvas.worldCamera;
			}
		}

		/**
		 *  resultAppendList Raycast结果将要放在的一个链表
		 */
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			if (eventData != null) 
			{
				// The ray comes from the input config, while eventData.position is still passed to
				// graphic.Raycast and stored as screenPosition.
				Ray ray = InputController.Instance.GetInputConfig().GetCurrentInputRay();

				if (canvas == null) {
					return;
				}

				// Stays MaxValue when nothing blocks, so every graphic hit passes the later
				// distance check.
				float distance = float.MaxValue; //初始距离，最大

				if (canvas.renderMode != RenderMode.ScreenSpaceOverlay && blockingObjects != BlockingObjects.None) 
				{
					float dist = 100.0f;

					if (eventCamera != null)
					{
						// Limits blocking raycasts to the camera's clip depth, e.g. near 0.3 and
						// far 1000 gives 999.7.
						dist = eventCamera.farClipPlane - eventCamera.nearClipPlane;
					}
					
					if (blockingObjects == BlockingObjects.ThreeD || blockingObjects == BlockingObjects.All) {
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit, dist, m_BlockingMask))
						{
							distance = hit.distance; //获取距离
						}
					}

					if (blockingObjects == BlockingObjects.TwoD || blockingObjects == BlockingObjects.All)
					{
						RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, dist, m_BlockingMask);

						if (hit.collider != null)
						{
							// The fraction is the share of dist travelled, so fraction 0.25 with
							// dist 100 gives 25. This runs after the 3D check, so with All a 2D
							// hit overwrites the 3D distance.
							distance = hit.fraction * dist;
						}
					}
				}

				m_RaycastResults.Clear();
				//先确定射线照到谁上了
				Raycast(canvas, eventCamera, eventData.position,
					ray, m_RaycastResults);

				int totalCount = m_RaycastResults.Count;

				for (int index = 0; index < totalCount; ++index)
				{
					GameObject go = m_RaycastResults[index].gameObject;
					bool appendGraphic = true;

					if (ignoreReversedGraphics)
					{
						// Keeps the graphic only when its forward axis points the same way as the
						// ray.
						appendGraphic = Vector3.Dot(go.transform.forward, ray.direction) > 0;
					}

					if (appendGraphic) //开启ignoreReversedGraphics时，射线方向与元素朝向夹角需在90°内
					{
						float dis = 0;

						if (eventCamera == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
						{
							dis = 0;
						}
						else
						{
							// Distance along the ray to the graphic's plane; zero or negative
							// means parallel or behind, so the graphic is skipped.
							dis = InterRect(m_RaycastResults[index].rectTransform, ray);

							if (dis <= 0)
							{
								continue;
							}
						}

						// Graphics at or beyond the blocking hit are dropped.
						if (dis >= distance)
						{
							continue;
						}

						// index records the position in resultAppendList, so results appended from
						// several raycasters keep their order.
						RaycastResult result = new RaycastResult
						{
							gameObject = go,
							module = this,
							distance = dis,
							screenPosition = eventData.position,
							worldPosition = ray.GetPoint(dis), //射线传过来的dis距离之后的那个点坐标
							index = resultAppendList.Count,
							
							depth = m_RaycastResults[index].depth,
							sortingLayer = canvas.sortingLayerID, //排序层
							sortingOrder = canvas.sortingOrder
						};
						resultAppendList.Add(result);
					}
				}

			}

		}


		[NonSerialized] static readonly List<Graphic> s_SortedGraphics = new List<Graphic>();
		private static Vector3[] s_Corners = new Vector3[4];

		/**
         * 直接给射线，可以得到这个射线照到的元素（先考虑射线与元素平面相交的问题，再考虑相交点是否在元素矩形框范围内）
         * 输入为canvas,摄像机， 屏幕坐标（原输入点位置坐标）， 触发射线， 按顺序放置射线Raycast结果的一个链表
         */
		public static void Raycast(Canvas canvas, Camera eventCamera, Vector2 pointerPosition, Ray ray, List<Graphic> results)
		{
			var canvasGraphics = GraphicRegistry.GetGraphicsForCanvas(canvas);

			for (int i = 0; i < canvasGraphics.Count; i++)
			{
				Graphic graphic = canvasGraphics[i];

				// -1 means it hasn't been processed by the canvas, which means it isn't actually drawn 由于没有被canvas处理，说明没有被绘出
				if (graphic.depth == -1 || !graphic.raycastTarget)
				{
					continue;
				}

				Vector3 worldPos;

				//重要的判断依据
				//判断射线与元素是否相交，即射线有没有落在元素所属的矩形框内
				if (!RayInRectTransform(graphic.rectTransform, ray, out worldPos))
				{
					continue;
				}

				// graphic.Raycast receives the screen pointer position and camera, not the point
				// where the ray met the rect.
				if (graphic.Raycast(pointerPosition, eventCamera))
				{
					s_SortedGraphics.Add(graphic);
				}
			}

			s_SortedGraphics.Sort((g1, g2) => g2.depth.CompareTo(g1.depth)); //按graphic的深度从深到浅排序
			for (int i = 0; i < s_SortedGraphics.Count; i++)
				results.Add(s_SortedGraphics[i]);

			// Cleared after copying because the static list is shared scratch between calls.
			s_SortedGraphics.Clear();
		}

		static bool RayInRectTransform(RectTransform rectTransform, Ray ray, out Vector3 worldPos)
		{
			rectTransform.GetWorldCorners(s_Corners); // 左下角0开始顺时针,为世界坐标

			Plane plane = new Plane(s_Corners[0], s_Corners[1], s_Corners[2]);//三个点构建一个平面，输入UI元素的左下, 左上，右上
			float enter; //射线原点到交点的距离
			if (!plane.Raycast(ray, out enter)) //产生的交点
			{
				worldPos = Vector3.zero;
				return false; //如果是射线没有照到这个平面那么结束
			}

			Vector3 intersection = ray.GetPoint(enter); //返回射线的交点，到原点的距离为enter


			Vector3 BottomEdge = s_Corners[3] - s_Corners[0]; //落在UI所属矩形框底边向量
			Vector3 LeftEdge = s_Corners[1] - s_Corners[0]; //落在平面的左边向量

			// Projects the hit onto both edges: with edges 2 long, sqrMagnitude is 4, and a hit 1
			// along the bottom gives dot 2, inside [0,4).
			float dotBottom = Vector3.Dot(intersection - s_Corners[0], BottomEdge);
			float dotLeft = Vector3.Dot(intersection - s_Corners[0], LeftEdge);

			//交点在底边和左边上的点积都落在[0, 边长平方)之间，说明交点在UI矩形框内

			if (dotBottom < BottomEdge.sqrMagnitude && dotBottom >= 0 &&
				dotLeft < LeftEdge.sqrMagnitude && dotLeft >= 0) 
			{
				worldPos = intersection; //UI被射线照到的那个点的世界坐标
				return true;
			}

			worldPos = Vector3.zero;
			return false;
		}

		/**
		 * 输入为射线平面相交成的面，射线
		 * 输出为距离
		 */
		public static float InterRect(RectTransform rect, Ray ray)
		{
			// The plane's normal is the rect's rotated back axis, and the plane passes through the
			// rect's position.
			Plane plane = new Plane(rect.rotation * Vector3.back, rect.position); //构建一个平面输入为平面的法线朝向和位置

			float enter = 0.0f;
			// The result of Plane.Raycast is ignored, so a miss still returns enter, which the
			// caller rejects when it is not positive.
			plane.Raycast(ray, out enter); //计算出射线和平面的碰撞点距离原点的距离,传入的是在输入图像块上的射线

			return enter;
		}

		/**
		 * 考虑了z值的问题，如果射线不是直接射到canvas上，而是和canvas有一定角度，
		 * 则会根据射线照到的世界坐标worldCamera.WorldToScreenPoint(raycastResult.worldPosition)
		 * 算出当前ui中点击的位置坐标（但是还是在canvas2维的平面里）
		 */
		public Vector2 GetScreenPosition(RaycastResult raycastResult)
		{
			// Projects the stored world hit point back into screen pixels through eventCamera,
			// which may assign canvas.worldCamera as a side effect.
			return eventCamera.WorldToScreenPoint(raycastResult.worldPosition);
		}

	}
}
