/*
 * Binary heap of floats in a fixed-size array, with the children of i at 2i+1 and 2i+2. Every
 * comparison multiplies both sides by Direction: 1 keeps the smallest value at the root, and -1,
 * used by MaxHeap, keeps the largest. Add appends and sifts up; Pop moves the last element to the
 * root and sifts down.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK {
    public class MinHeap
    {
        /// <summary>
        /// Capacity is fixed at construction, and only the first _size slots hold heap data.
        /// </summary>
        private readonly float[] _elements;
        private int _size;
        protected readonly int Direction = 1;

        /// <summary>
        /// Protected, so only subclasses choose the direction; the public constructor yields a
        /// min-heap.
        /// </summary>
        protected MinHeap(int size, int direction) {
            _elements = new float[size];
            Direction = direction;
        }
        
        public MinHeap(int size)
            : this(size, 1) {
        }
        
        private int GetLeftChildIndex(int elementIndex) => 2 * elementIndex + 1;
        private int GetRightChildIndex(int elementIndex) => 2 * elementIndex + 2;
        private int GetParentIndex(int elementIndex) => (elementIndex - 1) / 2;
        private bool HasLeftChild(int elementIndex) => GetLeftChildIndex(elementIndex) < _size;
        private bool HasRightChild(int elementIndex) => GetRightChildIndex(elementIndex) < _size;
        private bool IsRoot(int elementIndex) => elementIndex == 0;
        private float GetLeftChild(int elementIndex) => _elements[GetLeftChildIndex(elementIndex)];
        private float GetRightChild(int elementIndex) => _elements[GetRightChildIndex(elementIndex)];
        private float GetParent(int elementIndex) => _elements[GetParentIndex(elementIndex)];

        /// <summary>
        /// Both values are read before writing through the refs, so neither is lost.
        /// </summary>
        private void Swap(int firstIndex, int secondIndex) {
            ref var leftElement = ref _elements[firstIndex];
            ref var rightElement = ref _elements[secondIndex];
            var temp = _elements[secondIndex];
            var temp2 = _elements[firstIndex];
            leftElement = temp;
            rightElement = temp2;
        }

        public bool IsEmpty() {
            return _size == 0;
        }

        public float Peek() {
            if (_size == 0)
                throw new IndexOutOfRangeException();

            return _elements[0];
        }

        /// <summary>
        /// Throws on an empty heap. Example: for [3,5,8], Pop returns 3, moves 8 to the root to
        /// give [8,5], then sifting down swaps it with 5 to give [5,8].
        /// </summary>
        public float Pop() {
            if (_size == 0)
                throw new IndexOutOfRangeException();

            var item = _elements[0];
            _elements[0] = _elements[_size - 1];
            _size--;

            ReCalculateDown();
            return item;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when full instead of growing.
        /// </summary>
        public void Add(float element) {
            if (_size == _elements.Length)
                throw new IndexOutOfRangeException();

            _elements[_size] = element;
            _size++;

            ReCalculateUp();
        }

        private void ReCalculateDown() {
            int index = 0;
            while (HasLeftChild(index)) {
                var smallerChildIndex = GetLeftChildIndex(index);

                // Picks the child that ranks first under Direction; on a tie the left child is
                // kept.
                if (HasRightChild(index) && Direction * GetRightChild(index) < Direction * GetLeftChild(index)) {
                    smallerChildIndex = GetRightChildIndex(index);
                }

                // Stops once the parent ranks no worse than that child, so equal values are never
                // swapped.
                if (Direction * _elements[smallerChildIndex] >= Direction * _elements[index])
                {
                    break;
                }

                Swap(smallerChildIndex, index);
                index = smallerChildIndex;
            }
        }

        private void ReCalculateUp() {
            int index = _size - 1;
            // Climbs while the new element ranks strictly before its parent. Example: adding 3
            // below 5 swaps them, giving [3,5].
            while (!IsRoot(index) && Direction * _elements[index] < Direction * GetParent(index))
            {
                var parentIndex = GetParentIndex(index);
                Swap(parentIndex, index);
                index = parentIndex;
            }
        }
    }
}
