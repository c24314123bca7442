/*
 * Holds one row of the boss area: the tile knows its row index Y and owns a child sprite for a dug
 * passage. That sprite is looked up and hidden in Start, and SetDug later shows it at a given
 * horizontal spot or hides it again.
 */
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class BossTileScript : MonoBehaviour
    {
        public UnityEngine.Vector3 Position
        {
            get
            {
                return transform.localPosition;
            }

            set
            {
                transform.localPosition = value;
            }
        }

        public int Y;

        public tk2dSprite DugSprite;

        // Use this for initialization
        private void Awake()
        {

        }

        private void Start()
        {
            DugSprite = transform.Find("DugSprite").GetComponent<tk2dSprite>();
            DugSprite.gameObject.SetActive(false);
        }

        // Update is called once per frame
        private void Update()
        {
        }

        public void SetDug(bool dug, float xPosition)
        {
            if (dug)
            {
                // The caller's x is shifted by 240 into the child's local frame, keeping its y and
                // z; e.g. xPosition 300 puts the dug sprite at local x 60.
                DugSprite.transform.localPosition = new UnityEngine.Vector3(xPosition - 240f, DugSprite.transform.localPosition.y, DugSprite.transform.localPosition.z);
                DugSprite.gameObject.SetActive(true);
            }
            else
            {
                DugSprite.gameObject.SetActive(false);
            }
        }
    }
}
