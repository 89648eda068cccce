using System.Collections.Generic;

/// <summary>
/// Dictionary with 2 keys
/// </summary>
/// <typeparam name="T1">Key type</typeparam>
/// <typeparam name="T2">Key type</typeparam>
/// <typeparam name="T3">Value</typeparam>
public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    /// <summary>
    /// Returns the value associated to the key
    /// </summary>
    /// <param name="key">Key</param>
    /// <returns>Dictionary key value</returns>
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            // Reading an unknown first key adds an empty inner dictionary, so even lookups grow
            // Count and never return null.
            if (!ContainsKey(key))
            {
                Add(key, new Dictionary<T2, T3>());
            }
            TryGetValue(key, out var val);
            return val;
        }
    }
    /// <summary>
    /// Whether the key is in the dictionary
    /// </summary>
    /// <param name="key1">Key</param>
    /// <param name="key2">Key</param>
    /// <returns>Whether the key is in the dictionary</returns>
    public bool ContainsKey(T1 key1, T2 key2)
    {
        // TryGetValue avoids the indexer above, so this check never adds an entry.
        TryGetValue(key1, out var inner);
        if (inner == null)
            return false;
        return inner.ContainsKey(key2);
    }
}
