namespace libmpv.FastJson
{
  using System;
  using System.Runtime.CompilerServices;
  /// <summary>
  /// Growable char buffer used while building strings.
  /// </summary>
  internal class StringBuffer : IStringBuffer
  {
    // static field for an empty buffer. This allows for setting the buffer to
    // anything when the length is set to zero.
    private static readonly char[] EmptyBuffer = new char[0];
    // the buffer to expose to the public.
    private char[] _buffer;
    // the current position in the buffer.
    private int _position;
    // the total size of the current buffer.
    private int _length;
    public char[] InternalBuffer => _buffer;
    public bool IsEmpty => _position == 0;
    public int Length
    {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      get => _length;
    }
    public int Position
    {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      get => _position;
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      set => _position = value;
    }
    public StringBuffer(int capacity)
    {
      if (capacity <= 0)
      {
        // A capacity of zero or less starts empty; the first Append grows the buffer.
        capacity = 0;
      }
      _length = capacity;
      _buffer = new char[capacity];
      _position = 0;
    }
    public char this[int index]
    {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      get
      {
        // Bounds are checked against the allocated length, not Position, so slots past the written
        // text can be read or written.
        if (index < 0 || index >= _length)
        {
          throw new IndexOutOfRangeException("index");
        }
        return _buffer[index];
      }
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      set
      {
        if (index < 0 || index >= _length)
        {
          throw new IndexOutOfRangeException("index");
        }
        _buffer[index] = value;
      }
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Append(char value)
    {
      // The buffer grows only when it is completely full.
      if (_position == _length)
      {
        EnsureSize(1);
      }
      _buffer[_position++] = value;
    }
    public void Clear()
    {
      // Resets to a shared zero-length array, so the next Append reallocates. Starting from 0, it
      // grows to a length of 2.
      _buffer = EmptyBuffer;
      _position = 0;
      _length = 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void EnsureSize(int appendLength)
    {
      // New length is twice the needed size. For example, Position 8 plus 1 gives 18. Only the
      // written chars, up to Position, are copied.
      _length = (_position + appendLength) * 2;
      char[] destinationArray = new char[_length];
      Array.Copy(_buffer, destinationArray, _position);
      _buffer = destinationArray;
    }
    /// <summary>
    /// Returns only the written part, from 0 to Position, not the whole allocated buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override string ToString()
        => ToString(0, _position);
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public string ToString(int start, int length)
        => new string(_buffer, start, length);
  }
}
