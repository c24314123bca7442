/*
 * The summoning circle at the foot of the castle. A child text mesh, StonesLabel, shows how many
 * summoning stones are left: the level's starting count on Start, then whatever MainGame passes
 * to SetStonesRemaining when an enemy gets through.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class SummoningStoneScript : MonoBehaviour
	{
		private tk2dTextMesh StonesLabel;

		void Awake()
		{
			StonesLabel = transform.Find("StonesLabel").GetComponent<tk2dTextMesh>();
		}

		void Start()
		{
			SetStonesRemaining(Utils.gameState.SummoningStones);
		}

		public void SetStonesRemaining(int stones)
		{
			StonesLabel.text = stones.ToString();
			StonesLabel.Commit();
		}
	}
}
