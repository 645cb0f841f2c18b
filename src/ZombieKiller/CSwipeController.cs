/*
 * Detects swipe strokes over a circular UI area and draws their feedback. RegisterSwipe is polled
 * every frame with mouse or first-touch input and adds up the length of the cursor path. It starts
 * a new stroke when input starts again or turns by more than 90 degrees. It reports a swipe once
 * the length passes the circle radius plus 5, whether inside the circle or after a stroke that
 * began inside leaves it. A reported swipe spawns pooled blood at the cursor and on the progress
 * bar. DisplaySwipeTrack then turns and places the indicator along the last stroke.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CSwipeController
	{
		/// <summary>
		/// lastCursorPos and preLastCursorPos hold the last two sampled points, which give the
		/// previous step's direction for the turn test.
		/// </summary>
		private Vector2 lastCursorPos;

		private Vector2 preLastCursorPos;

		/// <summary>
		/// Path length in screen pixels since the current stroke started; it resets when a swipe is
		/// reported or a stroke restarts.
		/// </summary>
		private float swipeLength;

		/// <summary>
		/// Radius of the swipe area around the circle's centre, in screen units.
		/// </summary>
		private float maxSwipeDistanceFromCenter;

		private Vector2 swipeStartPosition;

		private Vector2 swipeEndPosition;
		
		private RectTransform swipeStart;

		private RectTransform swipeEnd;

		private RectTransform track;
		
		private RectTransform swipeIndicator;
		
		private float swipeIconAngleOffset = -40f;
		
		private CProgressBar progressBar;
		private RectTransform circle;
		/// <summary>
		/// True after a reported swipe or after input stops, so the next movement starts a fresh
		/// stroke.
		/// </summary>
		private bool lastSwipeEnded;
		
		/// <summary>
		/// When true, the start, end and track markers are shown and follow the stroke.
		/// </summary>
		private bool debugSwipe;

		private Vector2 mousePos;

		/// <summary>
		/// The marker transforms are optional and are touched only when they are not null or when
		/// debugSwipe is set.
		/// </summary>
		public CSwipeController(float pMaxSwipeDistanceFromCenter, RectTransform pSwipeIndicator, CProgressBar pProgressBar, RectTransform pCircle, RectTransform pSwipeStart = null,
			RectTransform pSwipeEnd = null, RectTransform pTrack = null)
		{
			swipeIndicator = pSwipeIndicator;
			swipeStart          = pSwipeStart;
			swipeEnd            = pSwipeEnd;
			track               = pTrack;
			progressBar         = pProgressBar;
			circle              = pCircle;
			swipeIndicator = pSwipeIndicator;
			this.maxSwipeDistanceFromCenter = pMaxSwipeDistanceFromCenter;

			if (swipeStart != null) swipeStart.gameObject.SetActive(debugSwipe);
			if (swipeEnd != null) swipeEnd.gameObject.SetActive(debugSwipe);
			if (track != null) track.gameObject.SetActive(debugSwipe);
		}
		
		public bool RegisterSwipe(bool editor)
		{
			// On touch, a frame with no touches returns false and leaves all stroke state as it
			// is.
			if (!editor && Input.touches.Length == 0)
			{
				return false;
			}

			// In mouse mode this default Touch is passed along, but GetCursorPosition ignores it.
			Touch touch = new Touch();
			if (!editor)
			{
				touch = Input.GetTouch(0);
			}

			// mousePos updates only while the button is held or the touch is moving; otherwise it
			// keeps the last value.
			if (editor && Input.GetMouseButton(0) || !editor && touch.phase == TouchPhase.Moved)
			{
				mousePos = GetCursorPosition(editor, touch);

                
				if (debugSwipe)
				{
					track.position = mousePos;
				}
			}
			
            
            
			// Outside the circle, length counts only for a stroke that started inside and has not
			// ended. lastCursorPos is not updated in this branch, so each frame adds the whole
			// distance from the last point recorded inside.
			if (!IsInSwipableArea(GetCursorPosition(editor, touch)))
			{
				if (editor && Input.GetMouseButton(0) || !editor && touch.phase == TouchPhase.Moved)
				{
					if (!lastSwipeEnded && IsInSwipableArea(swipeStartPosition))
					{
						Vector2 dif = mousePos - lastCursorPos;
						swipeLength += dif.magnitude;
						if (swipeLength > GetMinimalSwipeLength())
						{
							swipeLength      = 0;
							swipeEndPosition = mousePos;
							if (debugSwipe)
							{
								swipeEnd.position = mousePos;
							}
							lastSwipeEnded = true;
							DoSwipeffect(editor, touch);
							CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MiniGameSwipeHit);
							return true;
						}
					}
				}
			}
			else
			{
				bool hasSwiped  = false;
				bool hasValidAngle = false;
                
				float angle = 0;
				if (editor && Input.GetMouseButton(0) || !editor && touch.phase == TouchPhase.Moved)
				{
					Vector2 pDif = lastCursorPos - preLastCursorPos;
					Vector2 dif  = mousePos      - lastCursorPos;
					// Example: a step right followed by a step left gives 180 degrees, which is
					// over 90, so the stroke restarts at the current point. A zero previous step
					// counts as 0 so the first movement does not restart.
					angle                                                =  Vector2.Angle(pDif, dif);
					if (pDif == Vector2.zero) angle = 0;
					swipeLength += dif.magnitude;
					// After a reported swipe both history points move to the cursor, so the old
					// direction does not affect the next turn test.
					if (lastSwipeEnded)
					{
						lastCursorPos = mousePos;
						preLastCursorPos = mousePos;
					}

					if (lastSwipeEnded || angle > 90)
					{
						swipeLength              = 0;
						swipeStartPosition       = mousePos;
						
						if (debugSwipe)
						{
							swipeStart.position       = mousePos;
						}
						
						preLastCursorPos = mousePos;
						lastCursorPos = mousePos;
						
						lastSwipeEnded = false;
					}
					else
					{
						preLastCursorPos = lastCursorPos;
						lastCursorPos = mousePos;
						lastSwipeEnded = false;
					}
               
					// Example: radius 100 needs more than 105 pixels of path.
					if (swipeLength > GetMinimalSwipeLength())
					{
						swipeLength      = 0;
						swipeEndPosition = mousePos;
						
						
						if (debugSwipe)
						{
							swipeEnd.position       = mousePos;
						}
						
						lastSwipeEnded = true;
						DoSwipeffect(editor, touch);
						CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MiniGameSwipeHit);
						return true;
					}
				}
				else
				{
					swipeLength = 0;
					lastSwipeEnded = true;
				}
			}

			return false;
		}

		/// <summary>
		/// Both pooled blood objects go back to the pool after 1.2 seconds.
		/// </summary>
		private void DoSwipeffect(bool pEditor, Touch t)
		{
			GameObject blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>( (int)EBlood.Swipe, true ).gameObject;
			blood.transform.SetParent( CSingleton<CGameController>.Instance.miniGamesManager.miniGamesCanvasHolder );
			blood.transform.position = GetCursorPosition( pEditor, t );
			CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, 1.2f );
			
			// Vector3.Angle gives 0 to 180, and the dot product with up supplies the sign.
			// Example: a stroke of (0, -10) gives 90 and a dot of -10, so -90.
			float angle = Vector3.Angle(Vector3.right, swipeEndPosition - swipeStartPosition);
			
			float  posAngle =  Vector3.Dot( Vector3.up, swipeEndPosition - swipeStartPosition );
			angle *=  ( posAngle < 0 ? -1 : 1 );

			blood.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, angle ) );
            
			
			blood.SetActive(true);

			blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>( (int)EBlood.Swipe, true ).gameObject;
			blood.transform.SetParent( progressBar.transform );
			
			float width = progressBar.GetComponent<RectTransform>().rect.width;
			blood.transform.rotation = Quaternion.identity;
			// Example: width 200 at 75 percent gives an x of -100 + 150 = 50. RecordSwipe updates
			// the bar only after RegisterSwipe returns, so this uses the value from before this
			// swipe.
			blood.transform.localPosition = new Vector3( -width / 2 + (progressBar.percentage / 100) * width, 0f );
			CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, 1.2f );

			blood.SetActive( true );
		}

		public void DisplaySwipeTrack()
		{
			Vector2 dif   = swipeEndPosition - swipeStartPosition;
			float   angle = Vector2.Angle(Vector2.right, dif);
			if (swipeStartPosition.y > swipeEndPosition.y)
			{
				angle *= -1;
			}

			swipeIndicator.gameObject.SetActive(true);
			
			// Rebind restarts the indicator's animation for each swipe.
			swipeIndicator.GetComponent<Animator>().Rebind();
			
			swipeIndicator.rotation = Quaternion.Euler(0f, 0f, angle + swipeIconAngleOffset);

			Vector2 newCenter  = (swipeStartPosition + swipeEndPosition) / 2f;
			float   distFromCenterToCircle = Vector2.Distance(circle.position, newCenter);

			if (distFromCenterToCircle > this.maxSwipeDistanceFromCenter)
			{
				// Moves the midpoint toward the circle by half the radius. Example: radius 100 and
				// distance 150 move it a third of the way, to 100 from the centre.
				newCenter += (new Vector2(circle.position.x, circle.position.y) - newCenter) * (this.maxSwipeDistanceFromCenter / (2 * distFromCenterToCircle));
			}

			swipeIndicator.position = newCenter;
		}

		private float GetMinimalSwipeLength()
		{
			// The extra 5 units mean a stroke must be slightly longer than the radius.
			return this.maxSwipeDistanceFromCenter + 5;
		}

		private bool IsInSwipableArea(Vector2 pPosition)
		{
			float distFromCenterToCircle = Vector2.Distance(circle.position, pPosition);
			// Strict comparison, so a point exactly on the radius counts as outside.
			return distFromCenterToCircle < this.maxSwipeDistanceFromCenter;
		}

		private Vector2 GetCursorPosition(bool editor, Touch t)
		{
			if (editor)
			{
				return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
			else
			{
				return new Vector2(t.position.x, t.position.y);
			}
		}
	}
}
