/*
 * Finds the k-th smallest element, the median or a percentile of a list with quickselect, working
 * on a copy so the caller's list keeps its order. Ordering comes from the given Comparison or else
 * from T's IComparable<T> or IComparable. FindMedian and FindPercentile turn their input into an
 * index for FindKthElement, which partitions around the last element of the current range and
 * narrows into the side holding k.
 */
using System;
using System.Collections.Generic;

public class QuickSelectFinder<T>
{
    private readonly Comparison<T> _comparison;

    public QuickSelectFinder(Comparison<T> comparison = null)
    {
        // Without a comparison, a T implementing neither interface throws ArgumentException here
        // rather than at the first comparison.
        this._comparison = comparison ?? (typeof( IComparable<T> ).IsAssignableFrom( typeof( T ) ) || typeof( IComparable ).IsAssignableFrom( typeof( T ) )
            ? new Comparison<T>( Compare )
            : throw new ArgumentException( "The type T must implement IComparable<T> or a Comparison<T> must be provided." ));
    }

    public T FindMedian( List<T> items )
    {
        if ((items == null) || (items.Count == 0))
        {
            throw new InvalidOperationException("Cannot find median of an empty list.");
        }

        // Count / 2 picks the upper middle for even counts: four items give index 2, the third
        // smallest.
        return FindKthElement(items, items.Count / 2);
    }

    public T FindKthElement( List<T> items, int k )
    {
        if ( items == null )
        {
            throw new ArgumentNullException( nameof( items ) );
        }

        if ( k < 0 || k >= items.Count )
        {
            throw new ArgumentOutOfRangeException( nameof( k ), "k must be within the range of the list." );
        }

        var workingList = new List<T>( items );
        return QuickSelect( workingList, 0, workingList.Count - 1, k );
    }

	public T FindPercentile(List<T> items, double percentile)
	{
		if (items == null)
		{
			throw new ArgumentNullException(nameof(items));
		}

		if (percentile < 0 || percentile > 100)
		{
			throw new ArgumentOutOfRangeException(nameof(percentile), "Percentile must be between 0 and 100.");
		}

		// Rounds the percentile up to a zero-based rank: 50 on 10 items gives ceil(5) - 1 = 4, and
		// 0 gives -1, raised to 0 below. An empty list still reaches FindKthElement, which rejects
		// index 0 as out of range.
		int index = (int)Math.Ceiling(percentile / 100.0 * items.Count) - 1;
		index = Math.Max(index, 0); // Ensure the index is not negative

		return FindKthElement(items, index);
	}

	// QuickSelect implementation
	private T QuickSelect( List<T> items, int left, int right, int k )
    {
        if (left == right)
        {
            return items[left];
        }

        int pivotIndex = Partition(items, left, right);

        if (k == pivotIndex)
        {
            return items[k];
        }

        if (k < pivotIndex)
        {
            return QuickSelect(items, left, pivotIndex - 1, k);
        }

        return QuickSelect(items, pivotIndex + 1, right, k);
    }

    private int Partition( List<T> items, int left, int right )
    {
        // Elements smaller than the pivot move to the front and the pivot is swapped in after
        // them; for [3, 1, 2] the pivot 2 ends at index 1, giving [1, 2, 3].
        T pivotValue = items[right];
        int i = left;
        for (int j = left; j < right; j++)
        {
            if (_comparison(items[j], pivotValue ) < 0 )
            {
                Swap(items, i, j);
                i++;
            }
        }

        Swap(items, i, right);
        return i;
    }

    private void Swap( List<T> items, int a, int b )
    {
        T temp = items[b];
        items[b] = items[a];
        items[a] = temp;
    }

    private static int Compare( T x, T y )
    {
        if ( x is IComparable<T> comparable ) return comparable.CompareTo( y );
        return ( ( IComparable )x ).CompareTo( y );
    }
}
