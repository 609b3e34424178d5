/*
 * Draws a square radar overlay with blips, in play and in edit mode. Start fixes the radar's size
 * and screen centre once from the screen width and the chosen corner preset. Each OnGUI pass draws
 * the background, then one blip for each object tagged with enemyTag and each object tagged
 * MainCamera. A blip is placed by distance and bearing from centerObject.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
	public Texture blip;

	public Texture blipChasing;

	public Texture radarBG;

	public Transform centerObject;

	public float mapScale = 0.3f;

	/// <summary>
	/// Radar width as a percentage of screen width; the height equals the width.
	/// </summary>
	public int mapSizePercent = 15;

	public bool checkAIscript = true;

	public string enemyTag = "Zombie";

	public string playerTag = "Capsule";

	public radarLocationValues radarLocation = radarLocationValues.bottomLeft;

	private float mapWidth;

	private float mapHeight;

	private Vector2 mapCenter;

	public Vector2 mapCenterCustom;

	/// <summary>
	/// Divisors used by setMapLocation to place the centre away from the screen edge.
	/// </summary>
	private float mapDrawPositionX = 1.8f;

	private float mapDrawPositionY = 0.5f;

	public new virtual void Start()
	{
		setMapLocation();
	}

	public new virtual void OnGUI()
	{
		// Background is centred on mapCenter, so its top-left corner sits half a width left and
		// up.
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2f, mapCenter.y - mapHeight / 2f, mapWidth, mapHeight), radarBG);
		DrawBlipsForEnemies();
		DrawBlipsForPlayer();
	}

	public new virtual void drawBlip(GameObject go, Texture aTexture)
	{
		Vector3 centerPosition = centerObject.position;
		Vector3 objectPosition = go.transform.position;
		float distance = Vector3.Distance(centerPosition, objectPosition);
		float deltaX = centerPosition.x - objectPosition.x;
		float deltaZ = centerPosition.z - objectPosition.z;
		// Subtracting 270 and the centre's yaw makes the radar turn with the centre object.
		float angle = Mathf.Atan2(deltaX, deltaZ) * Mathf.Rad2Deg - 270f - centerObject.eulerAngles.y;
		// Polar to screen offset: the world distance becomes the radius and is scaled to pixels by
		// mapScale.
		float blipX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
		float blipY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
		blipX *= mapScale;
		blipY *= mapScale;
		// Culls blips beyond the radar radius in world units; a 1000-pixel-wide screen at 15
		// percent gives mapWidth 150, so the limit is 75 divided by 0.3, which is 250 units.
		if (!(distance > mapWidth * 0.5f / mapScale))
		{
			// The 6 by 6 texture's top-left corner, not its centre, is placed at the blip point.
			GUI.DrawTexture(new Rect(mapCenter.x + blipX, mapCenter.y + blipY, 6f, 6f), aTexture);
		}
	}

	public new virtual void DrawBlipsForEnemies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
		foreach (GameObject aGO in enemies)
		{
			drawBlip(aGO, blip);
		}
	}

	public new virtual void DrawBlipsForPlayer()
	{
		// Player blips come from the MainCamera tag, not from playerTag.
		GameObject[] players = GameObject.FindGameObjectsWithTag("MainCamera");
		foreach (GameObject aGO in players)
		{
			drawBlip(aGO, blipChasing);
		}
	}

	public new virtual void setMapLocation()
	{
		// Screen.width times mapSizePercent is an integer product, and dividing by 100f then gives
		// the float width.
		mapWidth = Screen.width * mapSizePercent / 100f;
		mapHeight = mapWidth;
		if (radarLocation == radarLocationValues.topLeft)
		{
			// Dividing by 0.5 doubles the height, so topLeft and topRight sit a full radar height
			// down.
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, mapHeight / mapDrawPositionY);
		}
		else if (radarLocation == radarLocationValues.topCenter)
		{
			mapCenter = new Vector2(Screen.width / mapDrawPositionX, mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.topRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, mapHeight / mapDrawPositionY);
		}
		else if (radarLocation == radarLocationValues.middleLeft)
		{
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, Screen.height / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.middleCenter)
		{
			mapCenter = new Vector2(Screen.width / mapDrawPositionX, Screen.height / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.middleRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, Screen.height / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.bottomLeft)
		{
			// Example: at 15 percent of a 1000 by 600 screen, mapWidth is 150, giving a centre of
			// about (83.3, 516.7).
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, Screen.height - mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.bottomCenter)
		{
			mapCenter = new Vector2(Screen.width / mapDrawPositionX, Screen.height - mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.bottomRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, Screen.height - mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.custom)
		{
			// Custom uses the inspector value as given, in GUI pixels.
			mapCenter = mapCenterCustom;
		}
	}

	public new virtual void Main()
	{
	}
}
