/*
 * Stretches an object along x or y, and moves it away from or toward the camera, by the ratio of
 * the screen's aspect to the WorkingXorRatio:WorkingYorRatio aspect, once at Start.
 */
using UnityEngine;

public class ResolutionFixer : MonoBehaviour
{

// Use this for initialization

public int WorkingXorRatio;

public int WorkingYorRatio;

public bool ChangeX;
public bool ChangeY;

 float ratiox;
 float ratioy;

private float distance;
private float ydistance;

private float newDistance;

void Start ()
{
ratiox = Screen.width * WorkingYorRatio;
ratioy = Screen.height * WorkingXorRatio;
  if(ChangeX == true)
  {
   Vector3 temp = transform.localScale;
     // With 16:9 and a 2400x1080 screen, ratiox/ratioy = 21600/17280 = 1.25: x scale grows by
     // 1.25, and an offset of 4 from the camera becomes 5.
     temp.x = transform.localScale.x * ratiox / ratioy;
   transform.localScale = temp;

   distance = transform.position.x - Camera.main.transform.position.x;
    newDistance = distance * (ratiox / ratioy);

   Vector3 temp2 = transform.position;
   temp2.x += newDistance - distance;
   transform.position = temp2;
  }
 
  if(ChangeY == true)
  {
   Vector3 temp = transform.localScale;
     temp.y = transform.localScale.y * ratioy / ratiox;
   transform.localScale = temp;

   distance = transform.position.y - Camera.main.transform.position.y;
    newDistance = distance * (ratioy / ratiox);

   Vector3 temp2 = transform.position;
   temp2.y += newDistance - distance;
   transform.position = temp2;
  }
}

}
