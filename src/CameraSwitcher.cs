/*
 * Moves a camera rig among a list of preset Transforms and cycles through them when C is pressed.
 * Awake publishes the instance statically. Start places the rig at startCamera. CameraSwitch
 * advances curCamID with wraparound, adjusts clip planes, and enables CamSmoothFollow only for
 * index 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class CameraSwitcher : MonoBehaviour
{
    [NonSerialized]
    public static CameraSwitcher Instance;
    public List<Transform> cameras;
    public int startCamera;
    public int curCamID;
    public CameraSwitcher()
    {
        cameras = new List<Transform>();
    }
    public virtual void Awake()
    {
        Instance = this;
    }
    public virtual void Start()
    {
        camera.far = 900f;
        if (cameras.Count <= 0)
        {
            Debug.Log("No camera positions added to list!");
        }
        else
        {
            transform.localPosition = cameras[startCamera].position;
            transform.localRotation = cameras[startCamera].rotation;
            curCamID = startCamera;
            if (curCamID == 1)
                GetComponent<CamSmoothFollow>().enabled = true;
            else
                GetComponent<CamSmoothFollow>().enabled = false;
        }
    }
    public virtual void CameraSwitch()
    {
        // With three presets the IDs run 0, 1, 2 and then wrap to 0. With an empty list, Count - 1
        // is -1, so the ID stays 0.
        if (curCamID < cameras.Count - 1)
            curCamID = curCamID + 1;
        else
            curCamID = 0;
        if (curCamID == 0)
        {
            camera.near = 0.15f;
            camera.far = 900f;
        }
        if (curCamID == 1)
        {
            camera.near = 0.2f;
            camera.far = 900f;
            GetComponent<CamSmoothFollow>().enabled = true;
        }
        else
            GetComponent<CamSmoothFollow>().enabled = false;
    }
    public virtual void Update()
    {
        // Only preset 0 is applied every frame, so that view follows its Transform whenever the
        // Transform moves.
        if (curCamID == 0 && cameras.Count > 0)
        {
            transform.position = cameras[0].position;
            transform.rotation = cameras[0].rotation;
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            CameraSwitch();
        }
    }
}
