/*
 * Computes frames per second every frame and shows the latest value in a text once a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fpsView : MonoBehaviour
{
public Text fpsText;
int framesps;

void Start()
{
StartCoroutine("fpsUpdate");
}

void Update()
{
framesps = (int)(1.0f / Time.deltaTime);
}

IEnumerator fpsUpdate()
{
fpsText.text = framesps.ToString();
yield return new WaitForSeconds(1f);
StartCoroutine("fpsUpdate");
}
}
