/*
 * Builds the file descriptor when the type is first used. It assembles a FileDescriptorProto from
 * the CLR enum types and the field lists below, serializes it, and hands it to FromGeneratedCode
 * with the CLR types, parsers and property names. Message and enum positions here are the indices
 * that the message classes and GeneratedClrTypeInfo read, so inserting one shifts the others.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Google.Android.PerformanceTuner
{
  /// <summary>
  /// The tuner's file descriptor: its enums (LoadingState, GameScene, GameScreen) and messages (FidelityParams,
  /// Annotation), in the order the message classes index them.
  /// </summary>
  public static class FidelityParamsReflection
  {
    public static FileDescriptor Descriptor { get; }

    static FidelityParamsReflection()
    {
      var file = new FileDescriptorProto { Name = "tuningfork.proto", Package = "performancetuner", Syntax = "proto3" };
      file.Options = new FileOptions { CsharpNamespace = "Google.Android.PerformanceTuner" };
      // This one array orders both the enum descriptors and the enum types given to
      // GeneratedClrTypeInfo, so the two always line up.
      Type[] enums = { typeof(LoadingState), typeof(GameScene), typeof(GameScreen) };
      foreach (Type type in enums)
        file.EnumType.Add(Enum(type));
      file.MessageType.Add(Message("FidelityParams", ("level", "Level", FieldDescriptorProto.Types.Type.Int32, null)));
      file.MessageType.Add(Message("Annotation",
        ("loading_state", "LoadingState", FieldDescriptorProto.Types.Type.Enum, ".performancetuner.LoadingState"),
        ("game_scene", "GameScene", FieldDescriptorProto.Types.Type.Enum, ".performancetuner.GameScene"),
        ("game_screen", "GameScreen", FieldDescriptorProto.Types.Type.Enum, ".performancetuner.GameScreen")));
      // No dependencies are passed. Each property-name list follows its message's field order.
      Descriptor = FileDescriptor.FromGeneratedCode(file.ToByteArray(), new FileDescriptor[0], new GeneratedClrTypeInfo(enums, null, new[]
      {
        new GeneratedClrTypeInfo(typeof(FidelityParams), FidelityParams.Parser, new[] { "Level" }, null, null, null, null),
        new GeneratedClrTypeInfo(typeof(Annotation), Annotation.Parser, new[] { "LoadingState", "GameScene", "GameScreen" }, null, null, null, null)
      }));
    }

    // Value names are scoped by their enum's name, as protoc requires of enums that share a package.
    static EnumDescriptorProto Enum(Type type)
    {
      var proto = new EnumDescriptorProto { Name = type.Name };
      foreach (object value in System.Enum.GetValues(type))
        proto.Value.Add(new EnumValueDescriptorProto { Name = type.Name + "_" + value, Number = (int)value });
      return proto;
    }

    static DescriptorProto Message(string name, params (string name, string jsonName, FieldDescriptorProto.Types.Type type, string typeName)[] fields)
    {
      var proto = new DescriptorProto { Name = name };
      // Fields are numbered from 1 in the order given. Annotation's three fields get 1, 2 and 3,
      // matching the tags 8, 16 and 24 it writes.
      int number = 1;
      foreach (var field in fields)
      {
        // The JSON name lower-cases the first letter: "LoadingState" becomes "loadingState".
        var fieldProto = new FieldDescriptorProto { Name = field.name, JsonName = char.ToLowerInvariant(field.jsonName[0]) + field.jsonName.Substring(1), Number = number++, Type = field.type, Label = FieldDescriptorProto.Types.Label.Optional };
        // Only enum fields name a type; FidelityParams' int32 field passes null.
        if (field.typeName != null)
          fieldProto.TypeName = field.typeName;
        proto.Field.Add(fieldProto);
      }
      return proto;
    }
  }

  public sealed partial class FidelityParams
  {
    [DebuggerNonUserCode]
    public FidelityParams() { }

    [DebuggerNonUserCode]
    public FidelityParams(FidelityParams other)
    {
      // Copies the one field, level_, from other.
      level_ = other.level_;
    }
  }
}
