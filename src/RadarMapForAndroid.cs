/*
 * Draws a radar in the top-middle of the screen, with one small blip for each object carrying the
 * tag that matches the saved "animaltyoe" preference. Each blip is placed by its distance and
 * bearing from centerObject, rotated by centerObject's heading, and scaled by mapScale.
 */
using UnityEngine;
 
public class RadarMapForAndroid : MonoBehaviour
 {
public Texture blip;
public Texture radarBG;
public Transform centerObject;
public string tagFilter;
public float mapScale = 0.3f;
public Vector2 mapCenter = new Vector2(50 , 50);
public float maxDist = 200;

     void OnGUI()
     {
// A preference value that matches none of these keeps whatever tagFilter was set to in the
// inspector.
if(PlayerPrefs.GetString("animaltyoe")=="elephant"){
tagFilter = "EL1";
}
if(PlayerPrefs.GetString("animaltyoe")=="stag"){
tagFilter = "stag";
}
if(PlayerPrefs.GetString("animaltyoe")=="loin"){
tagFilter = "lion";
}
if(PlayerPrefs.GetString("animaltyoe")=="wolf"){
tagFilter = "wolf";
}	
	
	GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width*0.05f, Screen.height*0.02f, Screen.width*0.2f, Screen.width*0.2f), radarBG);
	DrawBlipsFor(tagFilter);		
	
}
void DrawBlipsFor(string tagName)
{
GameObject[] gos;
gos = GameObject.FindGameObjectsWithTag(tagName);
foreach (GameObject go in gos)
{
drawBlip(go, blip);
}
}
void drawBlip(GameObject go, Texture aTexture)
{
Vector3 playerPos = centerObject.position;
Vector3 blipPos = go.transform.position;
float dist = Vector3.Distance(playerPos, blipPos);
float dx = playerPos.x - blipPos.x;
float dz = playerPos.z - blipPos.z;
// Takes the bearing from the target to the player on the x–z plane, then subtracts centerObject's
// yaw so the radar turns with the player.
float angleToTarget = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;
float x = dist * Mathf.Cos(angleToTarget * Mathf.Deg2Rad);
float y = dist * Mathf.Sin(angleToTarget * Mathf.Deg2Rad);
// Scales world distance to pixels. For example, 100 units × 0.3 places the blip 30 pixels from the
// radar centre.
x *= mapScale; 
y *= mapScale;
// Objects farther than maxDist are skipped. Each blip is a 2×2-pixel texture placed relative to
// (Screen.width/2, 0.104 × Screen.height).
if (dist <= maxDist)
GUI.DrawTexture(new Rect(Screen.width/2 + x, (Screen.height*0.104f) + y, 2, 2), aTexture);
}
}
