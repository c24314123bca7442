/*
 * One tile of the shaft grid. Setup places it in its grid cell with rendering off. SetActive or
 * the single-flag setters then store its type and which sides are dug, and call DisplayTileType to
 * choose a sprite. Dug tiles pick a passage sprite from their open sides, undug tiles a dirt or
 * ore sprite, and tower tiles stay hidden. Columns 0 and 4 also get a side sprite and lava tiles
 * a lava overlay, each created once.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
    public class GroundTileScript : MonoBehaviour
    {
        public tk2dSprite GroundSprite;
        public tk2dSprite SideSprite;
        public GameObject SideSpritePrefab;
        public GameObject LavaSpritePrefab;
        public MineScript CurrentMine;
        public TowerScript CurrentTower;
        public SupportScript CurrentSupport;
        public int X;
        public int Y;
        public bool Dug = false;
        public bool DugNorth = false;
        public bool DugEast = false;
        public bool DugSouth = false;
        public bool DugWest = false;

        public Utils.TileType TileType = Utils.TileType.None;

        private tk2dSprite LavaSprite;

        public Vector3 Position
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

        // Use this for initialization
        private void Awake()
        {
            GroundSprite = GetComponent<tk2dSprite>();
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        public void Setup(GameObject prefab, Transform parent, Vector3 position, int x, int y)
        {
            X = x;
            Y = y;
            transform.parent = parent;
            transform.localPosition = position;
            // Rendering stays off until DisplayTileType first runs, so a tile that was set up but
            // never activated is invisible.
            renderer.enabled = false;
        }

        public void SetActive(Utils.TileType type, bool dug, bool dugNorth, bool dugEast, bool dugSouth, bool dugWest = false)
        {
            TileType = type;
            Dug = dug;
            DugNorth = dugNorth;
            DugEast = dugEast;
            DugSouth = dugSouth;
            DugWest = dugWest;

            // Lava and rock always count as dug, whatever the caller passes, so they take the dug
            // branch and show their own sprites.
            if (type == Utils.TileType.Lava || type == Utils.TileType.Rock)
            {
                Dug = true;
            }

            DisplayTileType();
        }

        /// <summary>
        /// Overload for tiles with no dug sides.
        /// </summary>
        public void SetActive(Utils.TileType type, bool dug)
        {
            SetActive(type, dug, false, false, false, false);
        }

        private void DisplayTileType()
        {
            GroundSprite.renderer.enabled = true;

            // Tower tiles skip the dug branch even when dug and fall through to the switch below,
            // which hides them.
            if (Dug && !IsTower())
            {
                string type = string.Empty;

                // Sides are tested north, east, south, west, and at most two are named, so extra
                // sides are dropped: e.g. north, east and south open gives NE. A single open side
                // gives one letter.
                if (DugNorth)
                {
                    if (DugEast)
                    {
                        type = "NE";
                    }
                    else if (DugWest)
                    {
                        type = "NW";
                    }
                    else if (DugSouth)
                    {
                        type = "NS";
                    }
                    else
                    {
                        type = "N";
                    }
                }
                else if (DugEast)
                {
                    if (DugWest)
                    {
                        type = "EW";
                    }
                    else if (DugSouth)
                    {
                        type = "SE";
                    }
                    else
                    {
                        type = "E";
                    }
                }
                else if (DugSouth)
                {
                    if (DugWest)
                    {
                        type = "SW";
                    }
                    else
                    {
                        type = "S";
                    }
                }
                else if (DugWest)
                {
                    type = "W";
                }
                else if (TileType == Utils.TileType.Lava)
                {
                    // Lava and rock names apply only when no side is dug; a lava tile with an open
                    // side shows the passage sprite and gets no overlay.
                    type = "Lava";
                    AddLavaEffect();
                }
                else if (TileType == Utils.TileType.Rock)
                {
                    type = "Rock";
                }

                // No open side and no special type gives plain Dug; otherwise the prefix builds
                // names such as Dug_NS or Dug_Lava.
                if (type == string.Empty)
                {
                    type = "Dug";
                }
                else
                {
                    type = "Dug_" + type;
                }

                GroundSprite.spriteId = GroundSprite.GetSpriteIdByName(type);
            }
            else
            {
                // Types not listed here, such as None, keep the sprite they already had.
                switch (TileType)
                {
                    case Utils.TileType.Dirt:
                        GroundSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt");
                        break;
                    case Utils.TileType.Crystal:
                        GroundSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Crystal");
                        break;
                    case Utils.TileType.Relic:
                        GroundSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Relic");
                        break;
                    case Utils.TileType.Gold:
                        GroundSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Gold");
                        break;
                    case Utils.TileType.Skull:
                        GroundSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Skull");
                        break;
                    case Utils.TileType.Tower:
                        GroundSprite.renderer.enabled = false;
                        break;
                    case Utils.TileType.TowerWindow:
                        GroundSprite.renderer.enabled = false;
                        break;
                }
            }
		
		
            if (!IsTower())
            {
                // Columns 0 and 4 get a side sprite placed 90 units to the left or right of the
                // tile, made once per tile like the lava overlay.
                if ((X == 0 || X == 4) && SideSprite == null)
                {
                    SideSprite = ((GameObject)Instantiate(SideSpritePrefab)).GetComponent<tk2dSprite>();
                    SideSprite.transform.parent = GroundSprite.transform.parent;
                    // Copying the tile's world position first lines the side sprite up with the
                    // tile before the local 90-unit offset is added.
                    SideSprite.transform.position = GroundSprite.transform.position;

                    if (X == 0)
                    {
                        SideSprite.transform.localPosition = SideSprite.transform.localPosition + new Vector3(-90f, 0f, 0f);
                        SideSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Side_Left_Large");
                    }
                    else if (X == 4)
                    {
                        SideSprite.transform.localPosition = SideSprite.transform.localPosition + new Vector3(90f, 0f, 0f);
                        SideSprite.spriteId = GroundSprite.GetSpriteIdByName("Dirt_Side_Right_Large");
                    }
                }
            }
        }
		
        public void AddLavaEffect()
        {
            // The lava overlay is made once per tile, and later redraws reuse it.
            if (LavaSprite == null)
            {
                LavaSprite = ((GameObject)Instantiate(LavaSpritePrefab)).GetComponent<tk2dSprite>();
                LavaSprite.transform.parent = GroundSprite.transform.parent;
                LavaSprite.transform.position = GroundSprite.transform.position;

                // A tiny negative z puts the overlay just in front of the ground sprite.
                LavaSprite.transform.localPosition = LavaSprite.transform.localPosition + new Vector3(0f, 0f, -0.0001f);
            }
        }

        /// <summary>
        /// Tower and TowerWindow both count as towers: they are hidden, never drawn as dug, and
        /// given no side sprite.
        /// </summary>
        public bool IsTower()
        {
            return TileType == Utils.TileType.Tower || TileType == Utils.TileType.TowerWindow;
        }

        /// <summary>
        /// Each setter changes one flag and redraws at once, so setting several sides redraws
        /// several times.
        /// </summary>
        public void SetDug(bool dug)
        {
            Dug = dug;
            DisplayTileType();
        }

        public void SetDugNorth(bool dug)
        {
            DugNorth = dug;
            DisplayTileType();
        }

        public void SetDugEast(bool dug)
        {
            DugEast = dug;
            DisplayTileType();
        }

        public void SetDugSouth(bool dug)
        {
            DugSouth = dug;
            DisplayTileType();
        }

        public void SetDugWest(bool dug)
        {
            DugWest = dug;
            DisplayTileType();
        }


    }
}
