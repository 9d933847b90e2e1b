/*
 * Keeps a one-to-one map in two dictionaries, _forward from T1 to T2 and _reverse from T2 to T1,
 * and writes every change to both so either side can be looked up by key. Each member taking the
 * T2 side works on _reverse and mirrors the edit into _forward. Count, Keys, Values and
 * enumeration come from _forward. When T1 and T2 are the same type, the paired overloads get equal
 * signatures, so calls to them are ambiguous.
 */
using System.Collections;
using System.Collections.Generic;

public class BiDictionary<T1, T2> : IDictionary<T1, T2>
{
	private readonly Dictionary<T1, T2> _forward = new();
	private readonly Dictionary<T2, T1> _reverse = new();

	public T2 this[T1 key]
	{
		get => _forward[key];
		// The key's previous value is dropped from _reverse first: with a mapped to 1, setting
		// this[a] = 2 removes 1→a, then stores a→2 and 2→a.
		set {
			if ( _forward.TryGetValue( key, out var old ) )
				_reverse.Remove( old );
			_forward[key] = value;
			_reverse[value] = key;
		}
	}

	public T1 this[T2 key]
	{
		get => _reverse[key];
		set {
			if ( _reverse.TryGetValue( key, out var old ) )
				_forward.Remove( old );
			_reverse[key] = value;
			_forward[value] = key;
		}
	}

	public ICollection<T1> Keys => _forward.Keys;

	public ICollection<T2> Values => _forward.Values;

	public int Count => _forward.Count;

	public bool IsReadOnly => false;

	/// <summary>
	/// Dictionary.Add throws on a key already present, so a T1 that is already mapped is rejected
	/// before either map changes.
	/// </summary>
	public void Add( T1 key, T2 value )
	{
		_forward.Add( key, value );
		_reverse.Add( value, key );
	}

	public void Add( KeyValuePair<T1, T2> item )
	{
		Add( item.Key, item.Value );
	}

	public void Add( T2 key, T1 value )
	{
		Add( value, key );
	}

	public void Add( KeyValuePair<T2, T1> item )
	{
		Add( item.Key, item.Value );
	}

	public void Clear()
	{
		_forward.Clear();
		_reverse.Clear();
	}

	public bool Contains( KeyValuePair<T1, T2> item )
	{
		return _forward.TryGetValue( item.Key, out var value )
			&& Equals( value, item.Value );
	}

	public bool Contains( KeyValuePair<T2, T1> item )
	{
		return _reverse.TryGetValue( item.Key, out var value )
			&& Equals( value, item.Value );
	}

	public bool ContainsKey( T1 key )
	{
		return _forward.ContainsKey( key );
	}

	public bool ContainsKey( T2 key )
	{
		return _reverse.ContainsKey( key );
	}

	public void CopyTo( KeyValuePair<T1, T2>[] array, int arrayIndex )
	{
		( ( ICollection<KeyValuePair<T1, T2>> )_forward ).CopyTo( array, arrayIndex );
	}

	public void CopyTo( KeyValuePair<T2, T1>[] array, int arrayIndex )
	{
		( ( ICollection<KeyValuePair<T2, T1>> )_reverse ).CopyTo( array, arrayIndex );
	}

	public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator()
	{
		return _forward.GetEnumerator();
	}

	/// <summary>
	/// Looks up the paired value first, because _reverse is keyed by it, then removes the entry
	/// from both maps; returns false when the key is absent.
	/// </summary>
	public bool Remove( T1 key )
	{
		return _forward.TryGetValue( key, out var c )
			&& _forward.Remove( key ) && _reverse.Remove( c );
	}

	/// <summary>
	/// Removes only when the key is present and maps to exactly this value, compared with
	/// object.Equals.
	/// </summary>
	public bool Remove( KeyValuePair<T1, T2> item )
	{
		return Contains( item ) && Remove( item.Key );
	}

	public bool Remove( T2 key )
	{
		return _reverse.TryGetValue( key, out var c )
			&& _reverse.Remove( key ) && _forward.Remove( c );
	}

	public bool Remove( KeyValuePair<T2, T1> item )
	{
		return Contains( item ) && Remove( item.Key );
	}

	public bool TryGetValue( T1 key, out T2 value )
	{
		return _forward.TryGetValue( key, out value );
	}

	public bool TryGetValue( T2 key, out T1 value )
	{
		return _reverse.TryGetValue( key, out value );
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return _forward.GetEnumerator();
	}
}
