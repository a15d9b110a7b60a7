/*
 * Swaps the scene's ground, road, wall, cliff and tree materials between a summer set and a winter
 * set at startup, and for winter also swaps the skybox. Awake stores the instance in the static
 * mee field. Start collects the tagged hills and trees, lets the selected level override the
 * theme, then calls one of the two apply methods.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour
{
    public static ChangeTexture mee;
    // All Summer Textures
    public Material Ground_Summer;
    public Material Cliff_Summer;
    public Material Road_Summer;
    public Material Wall_Summer;
    public Material Trees_04_Summer;
    //All Winter Textures 
    public Material Ground_Winter;
    public Material Cliff_Winter;
    public Material Road_Winter;
    public Material Wall_Winter;
    public Material Trees_04_Winter;

    //Count of different level themes (Increase with each new theme added)
    public int ThemeCount; //0 = Summer, 1 = Winter
    //Ground, Road, Cliff and Tree to change texture of
    public GameObject GroundObj;
    public GameObject RoadObj;
    /// <summary>
    /// Filled in Start, so both apply methods depend on Start having run first.
    /// </summary>
    GameObject[] AllHills;
    GameObject[] AllTrees;
    public Material Snow_Skybox;
    void Awake()
    {
        mee = this;
    }

    void Start ()
    {
        AllTrees = GameObject.FindGameObjectsWithTag("Trees");
        AllHills = GameObject.FindGameObjectsWithTag("Hills");


        // Level 4 forces winter and level 6 forces summer; any other level keeps the ThemeCount
        // set in the Inspector.
        if (LevelSelectionHandler.LevelToLoad == 4)
            ThemeCount = 1;

        if (LevelSelectionHandler.LevelToLoad == 6)
            ThemeCount = 0;


        // A ThemeCount other than 0 or 1 leaves every material unchanged.
        if(ThemeCount == 0) ApplyForestTexture(); // if ThemeCount = 0 then textures will change to Forest 
      if(ThemeCount == 1) ApplySnowTexture(); // if ThemeCount = 1 then textures will change to Winnter 
    }

    public void ApplyForestTexture()
    {
        GroundObj.GetComponent<MeshRenderer>().material = Ground_Summer;
        // Slot 0 holds the road and slot 1 the wall, so the road renderer needs at least two
        // materials; the edited array is assigned back as a whole.
        Material[] RoadMat = RoadObj.GetComponent<MeshRenderer>().materials;
        RoadMat[0] = Road_Summer;
        RoadMat[1] = Wall_Summer;
        RoadObj.GetComponent<MeshRenderer>().materials = RoadMat;

        foreach(GameObject Hill in AllHills)
        {
            Hill.GetComponent<MeshRenderer>().material = Cliff_Summer;
        }

        foreach(GameObject Tree in AllTrees)
        {
            Tree.GetComponent<MeshRenderer>().material = Trees_04_Summer;
        }
        
        
    }

    public void ApplySnowTexture()
    {
        // Only winter sets the skybox; the summer path leaves the scene's current skybox in place.
        RenderSettings.skybox = Snow_Skybox;
        GroundObj.GetComponent<MeshRenderer>().material = Ground_Winter;
        Material[] RoadMat = RoadObj.GetComponent<MeshRenderer>().materials;
        RoadMat[0] = Road_Winter;
        RoadMat[1] = Wall_Winter;
        RoadObj.GetComponent<MeshRenderer>().materials = RoadMat;

        foreach (GameObject Hill in AllHills)
        {
             Hill.GetComponent<MeshRenderer>().material = Cliff_Winter;
        }

        foreach (GameObject Tree in AllTrees)
        {
             Tree.GetComponent<MeshRenderer>().material = Trees_04_Winter;
        }
        
    }

}
