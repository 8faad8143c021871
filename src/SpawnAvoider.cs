/*
 * Despawns large avoid-tagged obstacles that sit close to a main-tagged obstacle, whichever of the
 * two spawns second. InspectSpawnedItem sorts each spawned obstacle by tag into the main list or
 * the avoid list, then checks it against the enabled items of the other list. The closeness box is
 * _distance wide across the main item's heading and twice that along it. Only avoid items bigger
 * than PlayerSize are removed.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SpawnAvoider
{
    [SerializeField]
    private string _mainItem = "car";

    [SerializeField]
    private string[] _avoidItems = new string[] { "drzewo","drzewo_donica" };

    [SerializeField]
    private float _distance = 20f;

    public SpawnAvoider()
    {
        PlayerSize = 1f;
    }

    /// <summary>
    /// Avoid items of this size or smaller are never despawned; the constructor sets it to 1.
    /// </summary>
    public float PlayerSize
    {
        get;
        set;
    }

    private List<AObstacleScript> _avoidItemList = new List<AObstacleScript>();

    private List<AObstacleScript> _mainItemList = new List<AObstacleScript>();


    public void InspectSpawnedItem(AObjectScript obj,string objTag)
    {
        AObstacleScript scrpt = obj as AObstacleScript;
        // Objects that are not obstacles are ignored, and the main tag takes precedence over the
        // avoid tags.
        if (scrpt == null) return;

        if(objTag == _mainItem)
        {
            AddMainItem(scrpt);
        }

        else
        {
            for(int i = 0; i < _avoidItems.Length; i++)
            {
                if (objTag == _avoidItems[i])
                {
                    AddAvoidItem(scrpt);
                }
            }
        }
    }

    private void AddMainItem(AObstacleScript main)
    {
        if(!_mainItemList.Contains(main))
            _mainItemList.Add(main);

        // Every enabled avoid item near the new main item is removed, not just the first one
        // found.
        for(int i = 0; i < _avoidItemList.Count; i++)
        {
            if (_avoidItemList[i].IsEnabled)
            {
                float distX = Mathf.Abs(main.transform.position.x - _avoidItemList[i].transform.position.x);
                float distZ = Mathf.Abs(main.transform.position.z - _avoidItemList[i].transform.position.z);

                // For a main item facing along z, the box is longer in z. With _distance 20, an
                // avoid item 30 away in z and 10 away in x falls inside the 40 by 20 box and is
                // despawned.
                if (main.transform.forward == Vector3.forward || main.transform.forward == Vector3.back)
                {
                    if (_avoidItemList[i].Size > PlayerSize && distZ < _distance * 2 && distX < _distance)
                    {
                        _avoidItemList[i].Despawn();
                    }
                }

                else
                {
                    if (_avoidItemList[i].Size > PlayerSize && distZ < _distance && distX < _distance * 2)
                    {
                        _avoidItemList[i].Despawn();
                    }
                }
                
            }
        }


    }

    private void AddAvoidItem(AObstacleScript avoid)
    {
        if (!_avoidItemList.Contains(avoid))
            _avoidItemList.Add(avoid);

        for (int i = 0; i < _mainItemList.Count; i++)
        {
            if (_mainItemList[i].IsEnabled)
            {
                float distX = Mathf.Abs(avoid.transform.position.x - _mainItemList[i].transform.position.x);
                float distZ = Mathf.Abs(avoid.transform.position.z - _mainItemList[i].transform.position.z);

                if (_mainItemList[i].transform.forward == Vector3.forward || _mainItemList[i].transform.forward == Vector3.back)
                {
                    if (avoid.Size > PlayerSize && distZ < _distance * 2 && distX < _distance)
                    {
                        avoid.Despawn();
                        // Once the new avoid item is despawned, no further main items need
                        // checking.
                        return;
                    }
                }

                else
                {
                    if (avoid.Size > PlayerSize && distZ < _distance && distX < _distance * 2)
                    {
                        avoid.Despawn();
                        return;
                    }
                }

            }
        }


    }


}
