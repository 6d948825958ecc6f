/*
 * Owns the level content. At start it loads ten scene prefabs from Resources and keys them 1 to
 * 10, each with a matching position for the shared main scene. SelectLevel spawns the chosen
 * prefab as a child, places and shows the main scene, lights, move buttons and camera rig, resets
 * the camera, and then resets Monitor for a new body. CloseAsomeScense reverses this by destroying
 * the spawned scene and hiding the shared objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScenseManager : MonoBehaviour
{
    GameObject scense1;
    GameObject scense2;
    GameObject scense3;
    GameObject scense4;
    GameObject scense5;
    GameObject scense6;
    GameObject scense7;
    GameObject scense8;
    GameObject scense9;
    GameObject scense10;
    GameObject lights;
    GameObject turncenter;
    GameObject  mainScense;
    GameObject moveButton;
    GameObject somescense;
    int level;
    Transform turnchild;
    /// <summary>
    /// This is the same child as turnchild. Returnzero reads its Camera component.
    /// </summary>
    Transform maincamera;
    /// <summary>
    /// Maps each level number to its prefab. Values are stored as objects and cast back to
    /// GameObject in SelectLevel.
    /// </summary>
    Dictionary<int, object> dic;
    /// <summary>
    /// The entry at index num - 1 holds the main scene position for level num.
    /// </summary>
    Vector3[] vecs;
    private static ScenseManager _instance;
    private void Awake()
    {
        // Each Awake overwrites the instance, so Instance returns the ScenseManager that ran Awake
        // most recently. Before any has run, it is null.
        _instance = this;
    }
    public static ScenseManager Instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// A missing prefab becomes null here, and SelectLevel would then fail when it instantiates it.
    /// </summary>
    private void Start()
    {
        scense1 = Resources.Load("Prefeb/GameScense1") as GameObject;
        scense2 = Resources.Load("Prefeb/GameScense2") as GameObject;
        scense3 = Resources.Load("Prefeb/GameScense3") as GameObject;
        scense4 = Resources.Load("Prefeb/GameScense4") as GameObject;
        scense5 = Resources.Load("Prefeb/GameScense5") as GameObject;
        scense6 = Resources.Load("Prefeb/GameScense6") as GameObject;
        scense7 = Resources.Load("Prefeb/GameScense7") as GameObject;
        scense8 = Resources.Load("Prefeb/GameScense8") as GameObject;
        scense9 = Resources.Load("Prefeb/GameScense9") as GameObject;
        scense10 = Resources.Load("Prefeb/GameScense10") as GameObject;
        level = 1;
        turncenter = transform.Find("TurnCenter").gameObject;
        turnchild= transform.Find("TurnCenter").GetChild(0);
        maincamera= transform.Find("TurnCenter").GetChild(0);
        lights = transform.Find("Light").gameObject;
        mainScense = transform.Find("MainScense").gameObject;
        moveButton = transform.Find("MoveButton").gameObject;
        dic = new Dictionary<int, object>();
        vecs = new Vector3[10];
        AddScense();
        AddVecs();
    }
    public void CloseButtonUI()
    {
        moveButton.SetActive(false);
    }
    void AddScense()
    {
        dic.Add(1,scense1 );
        dic.Add(2, scense2);
        dic.Add(3, scense3);
        dic.Add(4, scense4);
        dic.Add(5, scense5);
        dic.Add(6, scense6);
        dic.Add(7, scense7);
        dic.Add(8, scense8);
        dic.Add(9, scense9);
        dic.Add(10, scense10);
    }
    void AddVecs()
    {
        vecs[0] = new Vector3(-183, 295, 173);
        vecs[1] = new Vector3(-183,295,173);
        vecs[2] = new Vector3(-229,274,170);
        vecs[3] = new Vector3(-223,235,170);
        vecs[4] = new Vector3(-173,206,162);
        vecs[5] = new Vector3(-223,210,180);
        vecs[6] = new Vector3(-222,68.2f,193.3f);
        vecs[7] = new Vector3(-169.1f,106.6f,141.5f);
        vecs[ 8] = new Vector3(-166.4f,117.3f,199.4f);
        vecs[ 9] = new Vector3(-246.8f,79,195.5f);
    }
    public void CloseAsomeScense()
    {
        if (somescense!=null)
        {
            Destroy( somescense );
        }
        lights.SetActive(false);
        mainScense.SetActive(false);
        moveButton.SetActive(false);
        turncenter.SetActive(false);
    }
    public void SelectLevel(int num)
    {
        foreach (var item in dic)
        {
            if (item.Key==num)
            {
                GameObject obj = item.Value as GameObject;
                // The prefab is spawned at the origin under this manager, and the instance is
                // named after the level number so Returnlevel can parse it. This overwrites
                // somescense, so a previous level not closed by CloseAsomeScense stays in the
                // scene untracked.
                somescense=Instantiate(obj, new Vector3(0,0,0), Quaternion.identity,  transform);
                somescense.name = num.ToString();
                somescense.SetActive(true);
                level = num;
            }
        }
        mainScense.SetActive( true );
        // For a num outside 1 to 10, no prefab is spawned and this index is out of range, so the
        // call throws.
        mainScense.transform.position = vecs[num-1];
        moveButton.SetActive( true );
        turncenter.SetActive( true );
        Returnzero();
        if (!lights.activeSelf)
        {
            lights.SetActive(true);
        }
        // This replaces Monitor's body list with an empty one, so segments added before this call
        // are no longer tracked.
        Monitor.Instance.StartNewScene();
    }
    void Returnzero()
    {
        // Resets the camera rig to a 30-degree pitch with no yaw, whatever rotation it had before,
        // and sets a 16-degree field of view.
        turncenter.transform.rotation = Quaternion.Euler(new Vector3(30, 0, 0));
        maincamera.GetComponent<Camera>().fieldOfView= 16f;
    }
    public void OpenButtonUI()
    {
        moveButton.SetActive( true );
    }
    public int Returnlevel()
    {
        // This works only while somescense still refers to a level spawned by SelectLevel, whose
        // name is its level number.
        return int.Parse(somescense.name);
    }
}
