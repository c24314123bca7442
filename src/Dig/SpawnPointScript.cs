/*
 * The end of the tunnel. SetPosition moves it onto the last dug tile (or the boss row). It holds
 * the portal the waves leave from and the three dig arrows, children named DigEastButton,
 * DigWestButton and DigSouthButton that MainGame's ButtonClick knows by name. An arrow shows while
 * its side is diggable and no portal is open. MainGame spawns the enemies itself; the portal only
 * shows while a wave is under way, and closing it brings the arrows back and raises PortalClosed.
 */
using System;
using UnityEngine;

namespace Dig
{
	public class SpawnPointScript : MonoBehaviour
	{
		public GroundTileScript CurrentGroundTile;

		public bool eastDiggable;
		public bool westDiggable;
		public bool southDiggable;

		public event PortalClosedEventHandler PortalClosed;
		public delegate void PortalClosedEventHandler(object sender, EventArgs e);

		private GameObject Portal;
		private GameObject DigEastButton;
		private GameObject DigWestButton;
		private GameObject DigSouthButton;

		private bool portalOpen;

		void Awake()
		{
			Portal = transform.Find("Portal").gameObject;
			DigEastButton = transform.Find("DigEastButton").gameObject;
			DigWestButton = transform.Find("DigWestButton").gameObject;
			DigSouthButton = transform.Find("DigSouthButton").gameObject;

			Portal.SetActive(false);
		}

		public void SetPosition(Vector3 position)
		{
			transform.localPosition = new Vector3(position.x, position.y, transform.localPosition.z);
		}

		public void SetEastDiggable(bool diggable)
		{
			eastDiggable = diggable;
			DigEastButton.SetActive(diggable && !portalOpen);
		}

		public void SetWestDiggable(bool diggable)
		{
			westDiggable = diggable;
			DigWestButton.SetActive(diggable && !portalOpen);
		}

		public void SetSouthDiggable(bool diggable)
		{
			southDiggable = diggable;
			DigSouthButton.SetActive(diggable && !portalOpen);
		}

		public void ShowDiggableIcons()
		{
			DigEastButton.SetActive(eastDiggable);
			DigWestButton.SetActive(westDiggable);
			DigSouthButton.SetActive(southDiggable);
		}

		public void HideDiggableIcons()
		{
			DigEastButton.SetActive(false);
			DigWestButton.SetActive(false);
			DigSouthButton.SetActive(false);
		}

		/// <summary>
		/// Opens the portal at the spawn point; tile is the ground tile it stands on, null on the
		/// boss row.
		/// </summary>
		public void ShowPortal(GroundTileScript tile)
		{
			CurrentGroundTile = tile;
			portalOpen = true;
			Portal.SetActive(true);
			HideDiggableIcons();
		}

		public void ClosePortal()
		{
			CurrentGroundTile = null;
			portalOpen = false;
			Portal.SetActive(false);
			ShowDiggableIcons();

			if (PortalClosed != null)
			{
				PortalClosed(this, EventArgs.Empty);
			}
		}
	}
}
