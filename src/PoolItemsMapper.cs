/*
 * Remembers a name for each pooled object so the name can be looked up from the object later.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolItemsMapper
{

    private Dictionary<AObjectScript, string> _poolMapper = new Dictionary<AObjectScript, string>();

    public PoolItemsMapper()
    {

    }

    public void AddItemToMapper(string name, AObjectScript obj)
    {
        if (obj == null) return;
        // Adding an object again replaces its name; null objects are ignored.
        _poolMapper[obj] = name;
    }

    public string GetNameFromMapper(AObjectScript obj)
    {
        // The dictionary indexer throws KeyNotFoundException for an object never added.
        return _poolMapper[obj];
    }
}
