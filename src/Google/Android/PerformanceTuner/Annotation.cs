/*
 * A proto3 message of three enums, written and read by hand with the Google.Protobuf runtime. A
 * field equal to zero counts as unset: it is never written, sized or merged. Parsing assigns
 * fields by varint tag and skips unknown tags. The descriptor is the second message registered in
 * FidelityParamsReflection.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Google.Android.PerformanceTuner
{
  /// <summary>
  /// The tuner annotation: the loading state, scene and screen that frame times are reported under.
  /// </summary>
  public sealed partial class Annotation : IMessage<Annotation>, IEquatable<Annotation>, IDeepCloneable<Annotation>
  {
    /// <summary>
    /// The parser makes a fresh Annotation for each message it reads.
    /// </summary>
    private static readonly MessageParser<Annotation> _parser = new MessageParser<Annotation>(() => new Annotation());
    private LoadingState loadingState_;
    private GameScene gameScene_;
    private GameScreen gameScreen_;

    [DebuggerNonUserCode]
    public static MessageParser<Annotation> Parser => _parser;

    [DebuggerNonUserCode]
    public static MessageDescriptor Descriptor => FidelityParamsReflection.Descriptor.MessageTypes[1];

    [DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    public Annotation() { }

    [DebuggerNonUserCode]
    public Annotation(Annotation other)
    {
      // All three fields are enums, so copying them makes a full, independent clone.
      loadingState_ = other.loadingState_;
      gameScene_ = other.gameScene_;
      gameScreen_ = other.gameScreen_;
    }

    [DebuggerNonUserCode]
    public Annotation Clone() => new Annotation(this);

    [DebuggerNonUserCode]
    public LoadingState LoadingState { get => loadingState_; set => loadingState_ = value; }

    [DebuggerNonUserCode]
    public GameScene GameScene { get => gameScene_; set => gameScene_ = value; }

    [DebuggerNonUserCode]
    public GameScreen GameScreen { get => gameScreen_; set => gameScreen_ = value; }

    [DebuggerNonUserCode]
    public override bool Equals(object other) => Equals(other as Annotation);

    [DebuggerNonUserCode]
    public bool Equals(Annotation other)
    {
      // Null never equals; otherwise all three fields are compared by value.
      return !ReferenceEquals(other, null) && LoadingState == other.LoadingState && GameScene == other.GameScene && GameScreen == other.GameScreen;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() => 1 ^ LoadingState.GetHashCode() ^ GameScene.GetHashCode() ^ GameScreen.GetHashCode();

    [DebuggerNonUserCode]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output)
    {
      // Tags are the field number shifted left three bits, wire type 0 (varint): 8, 16, 24.
      if (LoadingState != 0)
      {
        // Zero, the proto3 default, is left out of the output.
        output.WriteRawTag(8);
        output.WriteEnum((int)LoadingState);
      }
      if (GameScene != 0)
      {
        output.WriteRawTag(16);
        output.WriteEnum((int)GameScene);
      }
      if (GameScreen != 0)
      {
        output.WriteRawTag(24);
        output.WriteEnum((int)GameScreen);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize()
    {
      int size = 0;
      if (LoadingState != 0)
        size += 1 + CodedOutputStream.ComputeEnumSize((int)LoadingState);
      if (GameScene != 0)
        size += 1 + CodedOutputStream.ComputeEnumSize((int)GameScene);
      if (GameScreen != 0)
        size += 1 + CodedOutputStream.ComputeEnumSize((int)GameScreen);
      return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(Annotation other)
    {
      // A null source leaves this message unchanged.
      if (other == null)
        return;
      // A zero in other means unset, so it never overwrites a value already here.
      if (other.LoadingState != 0)
        LoadingState = other.LoadingState;
      if (other.GameScene != 0)
        GameScene = other.GameScene;
      if (other.GameScreen != 0)
        GameScreen = other.GameScreen;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0U)
      {
        switch (tag)
        {
          case 8:
            // Any number is cast, including numbers no enum member has.
            LoadingState = (LoadingState)input.ReadEnum();
            break;
          case 16:
            GameScene = (GameScene)input.ReadEnum();
            break;
          case 24:
            GameScreen = (GameScreen)input.ReadEnum();
            break;
          default:
            // Unknown fields are skipped and not kept, so writing the message back drops them.
            input.SkipLastField();
            break;
        }
      }
    }
  }
}
