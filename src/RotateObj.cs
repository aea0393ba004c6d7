/*
 * Drag-to-spin viewer for the rot transform. While a drag is active, Update turns it about the
 * vertical axis by the pointer's last horizontal delta, and once the drag ends it eases back
 * toward the rotation recorded in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;


    public class RotateObj : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        public Transform rot;

        Quaternion startRotation;
        public bool isDrag;

        Vector3 dragDelta;
        // Use this for initialization
        void Start()
        {
            startRotation = rot.rotation;

        }

        // Update is called once per frame
        void Update()
        {
            if (isDrag)
            {
                // The turn is delta.x times 5 degrees per second about the down axis; a 10-pixel
                // delta at 60 fps turns about 0.83 degrees per frame.
                rot.Rotate(Vector3.down * dragDelta.x * 5f * Time.deltaTime);

            }

            else
            {
                // At 60 fps t is about 0.0033, so each frame closes about a third of a percent of
                // the remaining angle, a slow easing return.
                rot.rotation = Quaternion.Slerp(rot.rotation, startRotation, Time.deltaTime / 5f);

            } }

        public void OnDrag(PointerEventData drag)
        {
            print("true");
            isDrag = true;
            dragDelta = drag.delta;

        }

        public void OnEndDrag(PointerEventData enddrag)
        {
            dragDelta = enddrag.delta;
            isDrag = false;
        }

        public void OnBeginDrag(PointerEventData beginDrag)
        {

            dragDelta = beginDrag.delta;
            isDrag = true;
        }
    }
