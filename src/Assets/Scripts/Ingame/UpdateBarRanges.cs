/*
 * Each frame copies the world y of two marker transforms into this renderer's material as _TopLine
 * and _BottomLine.
 */
using UnityEngine;

namespace jaldeNor
{
    public class UpdateBarRanges : MonoBehaviour
    {
        public Transform topLine;
        public Transform bottomLine;

        // Update is called once per frame
        void Update()
        {
            GetComponent<Renderer>().material.SetFloat("_TopLine", topLine.position.y);
            GetComponent<Renderer>().material.SetFloat("_BottomLine", bottomLine.position.y);
        }
    }
}
