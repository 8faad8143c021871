/*
 * Hands out pooled scene objects at random and takes them back. _pool holds every registered
 * object, _availableObjects holds those not handed out, and _currentUsed counts those handed out.
 * _seed is the index of the next candidate and is rerolled over the remaining objects after each
 * take. The filtered getters walk forward from _seed with SkipObject, wrapping round, until they
 * find a match or complete a full lap. GetObjectSize reads the candidate at _seed, so it previews
 * what a plain GetObject would return.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectPool<T> where T : AObjectScript
{
    // all avaliable objects
    protected List<T> _availableObjects;

    // pool of all objects
    protected IList<T> _pool;

    // number of used objects currently
    protected int _currentUsed;

    private int _seed;

    public ObjectPool(IList<T> objects)
    {
        _pool = objects;
        // The available list is a new copy, so taking objects leaves the caller's list intact;
        // _pool keeps a reference to that caller's list itself.
        _availableObjects = new List<T>(_pool);
    }

    public ObjectPool()
    {
        _pool = new List<T>();
        _availableObjects = new List<T>();
    }

    //returns number of used elements
    public int CurrentUsed
    {
        get
        {
            return _currentUsed;
        }

    }


    public void AddToPool(T obj)
    {
        // Duplicates are ignored, so each object is counted in the pool once.
        if (_pool.Contains(obj) || _availableObjects.Contains(obj)) return;
        _pool.Add(obj);
        _availableObjects.Add(obj);
        return;
    }

    public T GetObject()
    {
        // Once every pooled object is in use, this returns default(T), which is null for these
        // script types.
        if (_currentUsed < _pool.Count)
        {
            _currentUsed++;
            T ret = _availableObjects[_seed];
            _availableObjects.Remove(ret);
            // The next pick is drawn now; for example, 4 objects left gives an index from 0 to 3.
            _seed = UnityEngine.Random.Range(0, _availableObjects.Count);

            return ret;
        }

        return default(T);
    }

    /// <summary>
    /// Obstacles are returned only when score lies in their inclusive min-max range; other object
    /// types are taken as found. If a full lap finds no match, default(T) is returned.
    /// </summary>
    public T GetObject(int score)
    {
        if (_currentUsed < _pool.Count)
        {
            int _startSeed = _seed;
            do
            {
                T ret = _availableObjects[_seed];

                AObstacleScript checkedRet = ret as AObstacleScript;

                if (checkedRet != null)
                {
                    if (checkedRet.minPointsToSpawn <= score && checkedRet.maxPointsToSpawn >= score)
                    {
                        _currentUsed++;
                        _availableObjects.Remove(ret);
                        _seed = UnityEngine.Random.Range(0, _availableObjects.Count);

                        return ret;
                    }
                    else
                    {
                        SkipObject();
                    }
                }
                else
                {
                    _currentUsed++;
                    _availableObjects.Remove(ret);
                    _seed = UnityEngine.Random.Range(0, _availableObjects.Count);

                    return ret;
                }

            } while (_startSeed != _seed);
        }

        return default(T);
    }

    public T GetBuildingObjectByHeight(float maxHeight,int score)
    {
        if (_currentUsed < _pool.Count)
        {
            int _startSeed = _seed;
            do
            {
                T ret = _availableObjects[_seed];

                BuildingScript checkedRet = ret as BuildingScript;

                if (checkedRet != null)
                {
                    // Buildings must also be no taller than maxHeight; objects that are not
                    // buildings are always skipped.
                    if (ret.Height <= maxHeight
                        && checkedRet.minPointsToSpawn <= score 
                        && checkedRet.maxPointsToSpawn >= score)
                    {
                        _currentUsed++;
                        _availableObjects.Remove(ret);
                        _seed = UnityEngine.Random.Range(0, _availableObjects.Count);

                        return ret;
                    }
                    else
                    {
                        SkipObject();
                    }
                }
                else
                {
                    SkipObject();
                }

            } while (_startSeed != _seed);
        }

        return default(T);
    }

    public T GetBuildingObject(int score)
    {
        if (_currentUsed < _pool.Count)
        {
            int _startSeed = _seed;
            do
            {
                T ret = _availableObjects[_seed];

                BuildingScript checkedRet = ret as BuildingScript;

                if (checkedRet != null)
                {
                    if (checkedRet.minPointsToSpawn <= score && checkedRet.maxPointsToSpawn >= score)
                    {
                        _currentUsed++;
                        _availableObjects.Remove(ret);
                        _seed = UnityEngine.Random.Range(0, _availableObjects.Count);

                        return ret;
                    }
                    else
                    {
                        SkipObject();
                    }
                }
                else
                {
                    SkipObject();
                }

            } while (_startSeed != _seed);
        }

        return default(T);
    }

    // return true if element can be returned else false
    public bool AddObject(T obj)
    {
        // Returns false for objects outside the pool or already available, and when nothing is
        // out, so _currentUsed never goes below zero.
        if (!_pool.Contains(obj) || _availableObjects.Contains(obj) || _currentUsed == 0) return false;
        _availableObjects.Add(obj);
        _currentUsed--;

        return true;
    }

    public float GetObjectSize()
    {
        if (_currentUsed < _pool.Count)
        {
            return _availableObjects[_seed].Height;
        }

        return 0f;
    }

    public void SkipObject()
    {
        // Moves the candidate index forward by one, wrapping to 0 past the end of the available
        // list.
        _seed = (_seed + 1) % _availableObjects.Count;
    }
}
