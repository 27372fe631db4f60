/*
 * Protocol-buffer message with one int32 field, Level, using field number 1 and implementing the
 * Google.Protobuf message contract for parsing, writing, cloning and equality. A Level of 0 is the
 * default: it is never written and never merged over another value, so zero and an absent field
 * read the same.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Google.Android.PerformanceTuner
{
  public sealed partial class FidelityParams : IMessage<FidelityParams>, IEquatable<FidelityParams>, IDeepCloneable<FidelityParams>
  {
    private static readonly MessageParser<FidelityParams> _parser = new MessageParser<FidelityParams>((Func<FidelityParams>) (() => new FidelityParams()));
    public const int LevelFieldNumber = 1;
    private int level_;

    [DebuggerNonUserCode]
    public static MessageParser<FidelityParams> Parser => FidelityParams._parser;

    [DebuggerNonUserCode]
    public static MessageDescriptor Descriptor => FidelityParamsReflection.Descriptor.MessageTypes[0];

    [DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor => FidelityParams.Descriptor;

    [DebuggerNonUserCode]
    public FidelityParams Clone() => new FidelityParams(this);

    [DebuggerNonUserCode]
    public int Level
    {
      get => this.level_;
      set => this.level_ = value;
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) => this.Equals(other as FidelityParams);

    [DebuggerNonUserCode]
    public bool Equals(FidelityParams other)
    {
      return !object.ReferenceEquals(other, null) && this.Level == other.Level;
    }

    /// <summary>
    /// XOR with 1 folds the single non-default field into the hash; equal Levels give equal hashes.
    /// </summary>
    [DebuggerNonUserCode]
    public override int GetHashCode() => 1 ^ this.Level.GetHashCode();

    [DebuggerNonUserCode]
    public override string ToString() => JsonFormatter.ToDiagnosticString((IMessage) this);

    [DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output)
    {
      if (this.Level != 0)
      {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint).
        output.WriteRawTag((byte) 8);
        output.WriteInt32(this.Level);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize()
    {
      int num = 0;
      if (this.Level != 0)
        num += 1 + CodedOutputStream.ComputeInt32Size(this.Level);
      return num;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(FidelityParams other)
    {
      if (other == null || other.Level == 0)
        return;
      this.Level = other.Level;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      // ReadTag returns 0 at the end of input. Fields other than Level are skipped rather than
      // rejected, and a repeated Level keeps the last value.
      while ((tag = input.ReadTag()) != 0U)
      {
        if (tag == 8U)
          this.Level = input.ReadInt32();
        else
          input.SkipLastField();
      }
    }
  }
}
