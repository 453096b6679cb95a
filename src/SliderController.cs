/*
 * Slides a new page in and an old page out by parenting each to a movable container and easing the
 * containers between three marker rects. SlidePage starts the new container at newPosition and
 * moves the old one toward oldPosition, while SlidePageBack starts the new container at
 * oldPosition and moves the old one toward newPosition. Update eases both containers each frame.
 * Once the new container is within 10 units of center, it hands both pages back to pagesParent,
 * resets the containers to their rest positions and hides the old page.
 */
using UnityEngine;

public class SliderController : MonoBehaviour {
		
		public RectTransform newPositionMovable;
		public RectTransform centerPositionMovable;

		public RectTransform newPosition;
		public RectTransform centerPosition;
		public RectTransform oldPosition;

		/// <summary>
		/// SlidePage sets isMoving and SlidePageBack sets isMovingBack; Update clears each flag
		/// when its slide ends.
		/// </summary>
		private bool isMoving;
		private bool isMovingBack;

		private Transform oldPage;
		private Transform newPage;

		public Transform pagesParent;

		void Start () {
		
		}
		
		void Update () {
			if(isMoving == true){
				// Lerp by deltaTime*4.5 covers a fraction of the remaining gap each frame, about
				// 7.5 percent at 60 fps, so the motion slows near the end and needs the 10-unit
				// threshold to finish; a frame longer than about 0.22 s jumps straight to the
				// target.
				newPositionMovable.anchoredPosition = Vector2.Lerp (newPositionMovable.anchoredPosition, centerPosition.anchoredPosition, Time.deltaTime * 4.5f);
				centerPositionMovable.anchoredPosition = Vector2.Lerp (centerPositionMovable.anchoredPosition, oldPosition.anchoredPosition, Time.deltaTime * 4.5f);

				if (Vector2.Distance (newPositionMovable.anchoredPosition, centerPosition.anchoredPosition) < 10f) {

					newPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
					centerPositionMovable.anchoredPosition = oldPosition.anchoredPosition;

					oldPage.SetParent (pagesParent);
					newPage.SetParent (pagesParent);

					newPage.GetComponent<RectTransform> ().anchoredPosition = centerPosition.anchoredPosition;
					newPage.GetComponent<RectTransform> ().sizeDelta = centerPosition.sizeDelta;

					oldPage.GetComponent<RectTransform> ().anchoredPosition = oldPosition.anchoredPosition;
					oldPage.GetComponent<RectTransform> ().sizeDelta = oldPosition.sizeDelta;

					// With the pages detached, the containers return to center and newPosition,
					// ready for the next slide.
					centerPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
					newPositionMovable.anchoredPosition = newPosition.anchoredPosition;

					oldPage.gameObject.SetActive (false);

					// The hidden old page is left at the center rect, so it sits in place when it
					// is activated again.
					oldPage.GetComponent<RectTransform> ().anchoredPosition = centerPosition.anchoredPosition;
					oldPage.GetComponent<RectTransform> ().sizeDelta =centerPosition.sizeDelta;

					isMoving = false;
				}
			}
			if(isMovingBack == true){
				newPositionMovable.anchoredPosition = Vector2.Lerp (newPositionMovable.anchoredPosition, centerPosition.anchoredPosition, Time.deltaTime * 4.5f);
				centerPositionMovable.anchoredPosition = Vector2.Lerp (centerPositionMovable.anchoredPosition, newPosition.anchoredPosition, Time.deltaTime * 4.5f);

				if (Vector2.Distance (newPositionMovable.anchoredPosition, centerPosition.anchoredPosition) < 10f) {

					newPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
					centerPositionMovable.anchoredPosition = oldPosition.anchoredPosition;

					oldPage.SetParent (pagesParent);
					newPage.SetParent (pagesParent);

					newPage.GetComponent<RectTransform> ().anchoredPosition = centerPosition.anchoredPosition;
					newPage.GetComponent<RectTransform> ().sizeDelta = centerPosition.sizeDelta;

					oldPage.GetComponent<RectTransform> ().anchoredPosition = oldPosition.anchoredPosition;
					oldPage.GetComponent<RectTransform> ().sizeDelta = oldPosition.sizeDelta;

					centerPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
					newPositionMovable.anchoredPosition = newPosition.anchoredPosition;

					oldPage.gameObject.SetActive (false);

					oldPage.GetComponent<RectTransform> ().anchoredPosition = centerPosition.anchoredPosition;
					oldPage.GetComponent<RectTransform> ().sizeDelta =centerPosition.sizeDelta;

					isMovingBack = false;
				}
			}
		}

		public void SlidePage(Transform oldP, Transform newP){
			oldP.SetParent (this.centerPositionMovable.transform);
			newP.SetParent (this.newPositionMovable.transform);

			newPositionMovable.anchoredPosition = newPosition.anchoredPosition;

			this.oldPage = oldP;
			this.newPage = newP;
			isMoving = true;
		}
		public void SlidePageBack(Transform oldP, Transform newP){
			oldP.SetParent (this.centerPositionMovable.transform);
			newP.SetParent (this.newPositionMovable.transform);

			// Starting from oldPosition makes the new page enter from the side opposite to
			// SlidePage.
			newPositionMovable.anchoredPosition = oldPosition.anchoredPosition;

			this.oldPage = oldP;
			this.newPage = newP;
			isMovingBack = true;
		}
	}
