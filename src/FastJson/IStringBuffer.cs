namespace libmpv.FastJson
{
  /// <summary>
  /// The growable char buffer the reader collects strings in.
  /// </summary>
  internal interface IStringBuffer
  {
    int Position { get; set; }
    void Append(char value);
  }
}
