/*
 * Converts a protobuf RepeatedField into an array of another type, element by element with the
 * given converter, only when Value is read after Source was assigned.
 */
using System;
using Google.Protobuf.Collections;

public class LazyGrpcArray<TUnity, TGrpc>
{
    private RepeatedField<TGrpc> _source;

    private readonly Func<TGrpc, TUnity> _toUnity;
    private TUnity[] _array = Array.Empty<TUnity>();
    private bool _isDirty = true;
    public LazyGrpcArray( Func<TGrpc, TUnity> toUnity )
    {
        _toUnity = toUnity ?? throw new ArgumentNullException(nameof( toUnity ));
    }
    public RepeatedField<TGrpc> Source
    {
        get => _source;
        set {
             _source = value;
            _isDirty = true;
        }
    }

    public int Length => _source?.Count ?? 0;
    public TUnity[] Value
    {
        get
        {
            // Only assigning Source sets the dirty flag, so later edits to the same RepeatedField
            // show only once Source is set again. A null Source gives an empty array, and the same
            // array is overwritten in place while the count is unchanged.
            if ( _isDirty )
            {
                int count = _source?.Count ?? 0;
                if ( _array.Length != count ) Array.Resize( ref _array, count );
                for ( int i = 0; i < count; i++ )
                {
                    _array[ i ] = _toUnity( _source[ i ] );
                }
                    
                _isDirty = false;
            }
            return _array;
        }
    }
}
