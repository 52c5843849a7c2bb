/*
 * Defines the OfficeCommandInfo message, with twenty-one int32, uint32 and string fields, and
 * converts it to and from the protobuf wire format with Google.Protobuf.
 * OfficeCommandInfoReflection decodes an embedded descriptor once in its static constructor, and
 * the message's Descriptor property reads the first message type from it. A caller sets properties
 * and calls WriteTo, which encodes each field that differs from its default; CalculateSize
 * predicts the same byte count. Parser, or MergeFrom with a CodedInputStream, fills an instance
 * tag by tag and keeps unrecognized fields so they are written back out. Equality, hashing,
 * cloning and merging all cover the same fields plus that unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the file-level descriptor that the message's reflection properties rely on.
/// </summary>
public static class OfficeCommandInfoReflection {

  #region Descriptor
  /// <summary>
  /// The static constructor has already run before this getter can return, so the value is never
  /// observed unset.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, in the static constructor, and only read afterward.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static OfficeCommandInfoReflection() {
    // The embedded descriptor is stored as Base64 text, and the string pieces are joined before
    // decoding to get the raw serialized descriptor bytes.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChdPZmZpY2VDb21tYW5kSW5mby5wcm90byKAAwoRT2ZmaWNlQ29tbWFuZElu",
          "Zm8SDAoEdHlwZRgBIAEoBRIOCgZyZXN1bHQYAiABKAUSEgoKcGFnZV9jb3Vu",
          "dBgDIAEoBRIQCghjdXJfcGFnZRgEIAEoBRIMCgRsZWZ0GAUgASgFEgsKA3Rv",
          "cBgGIAEoBRINCgV3aWR0aBgHIAEoBRIOCgZoZWlnaHQYCCABKAUSFgoOb3Jp",
          "Z2luYWxfd2lkdGgYCSABKAUSFwoPb3JpZ2luYWxfaGVpZ2h0GAogASgFEgwK",
          "BHBhdGgYCyABKAkSEAoIcGFzc3dvcmQYDCABKAkSDAoEZmxhZxgNIAEoBRIL",
          "CgNwaWQYDiABKAUSDQoFc2hlZXQYDyABKA0SEwoLc2hlZXRfY291bnQYECAB",
          "KA0SFQoNbmVlZF9raWxsX3BpZBgRIAEoBRINCgVpbmRleBgSIAEoBRIMCgR0",
          "ZXh0GBMgASgJEhcKD2lzX25leHRfdG9fbGFzdBgUIAEoBRIQCghsb2dfcGF0",
          "aBgVIAEoCWIGcHJvdG8z"));
    // The empty array means the descriptor depends on no other files. The three nulls after the
    // name list mean the message has no oneofs, nested enums or nested types. The property names
    // must stay in the same order as the fields in the descriptor.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::OfficeCommandInfo), global::OfficeCommandInfo.Parser, new[]{ "Type", "Result", "PageCount", "CurPage", "Left", "Top", "Width", "Height", "OriginalWidth", "OriginalHeight", "Path", "Password", "Flag", "Pid", "Sheet", "SheetCount", "NeedKillPid", "Index", "Text", "IsNextToLast", "LogPath" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// Implements IBufferMessage, so the library's buffer-based read and write paths call
/// InternalWriteTo and InternalMergeFrom directly.
/// </summary>
public sealed class OfficeCommandInfo : pb::IMessage<OfficeCommandInfo>, pb::IBufferMessage {
  /// <summary>
  /// The factory lambda gives every parse a new empty instance, so parsed data never leaks between
  /// calls.
  /// </summary>
  private static readonly pb::MessageParser<OfficeCommandInfo> _parser = new pb::MessageParser<OfficeCommandInfo>(() => new OfficeCommandInfo());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, so each use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Shared parser, used as OfficeCommandInfo.Parser.ParseFrom(bytes) to build a message from wire
  /// data.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<OfficeCommandInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is used because the descriptor file defines this one message.
    get { return global::OfficeCommandInfoReflection.Descriptor.MessageTypes[0]; }
  }

  /// <summary>
  /// Explicit interface member, so code holding only an IMessage gets the same static descriptor.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Leaves every number at 0 and every string at "", which are the proto3 defaults that
  /// serialization skips.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public OfficeCommandInfo() {
  }

  /// <summary>
  /// Copies field by field. Strings are immutable, so sharing their references is harmless. The
  /// unknown-field set is cloned, so changing one message's set does not touch the other's.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public OfficeCommandInfo(OfficeCommandInfo other) : this() {
    type_ = other.type_;
    result_ = other.result_;
    pageCount_ = other.pageCount_;
    curPage_ = other.curPage_;
    left_ = other.left_;
    top_ = other.top_;
    width_ = other.width_;
    height_ = other.height_;
    originalWidth_ = other.originalWidth_;
    originalHeight_ = other.originalHeight_;
    path_ = other.path_;
    password_ = other.password_;
    flag_ = other.flag_;
    pid_ = other.pid_;
    sheet_ = other.sheet_;
    sheetCount_ = other.sheetCount_;
    needKillPid_ = other.needKillPid_;
    index_ = other.index_;
    text_ = other.text_;
    isNextToLast_ = other.isNextToLast_;
    logPath_ = other.logPath_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>
  /// Produces an independent copy through the copy constructor.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public OfficeCommandInfo Clone() {
    return new OfficeCommandInfo(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Because 0 is the default and is never written, a receiver cannot tell an explicit 0 from an
  /// absent value.
  /// </summary>
  private int type_;
  /// <summary>
  ///
  ///返回内容
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "result" field.</summary>
  public const int ResultFieldNumber = 2;
  private int result_;
  /// <summary>
  ///
  ///结果
  ///
  ///这里是转换或者获取返回信息 已删除，占位用，
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Result {
    get { return result_; }
    set {
      result_ = value;
    }
  }

  /// <summary>Field number for the "page_count" field.</summary>
  public const int PageCountFieldNumber = 3;
  private int pageCount_;
  /// <summary>
  ///
  ///页面数量
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PageCount {
    get { return pageCount_; }
    set {
      pageCount_ = value;
    }
  }

  /// <summary>Field number for the "cur_page" field.</summary>
  public const int CurPageFieldNumber = 4;
  /// <summary>
  /// A value of 0 is neither sent nor distinguishable from "not set", so readers see 0 when no page
  /// was given.
  /// </summary>
  private int curPage_;
  /// <summary>
  ///
  ///当前页号
  ///1开始
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CurPage {
    get { return curPage_; }
    set {
      curPage_ = value;
    }
  }

  /// <summary>Field number for the "left" field.</summary>
  public const int LeftFieldNumber = 5;
  private int left_;
  /// <summary>
  ///
  ///要跳转的内容的位置信息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Left {
    get { return left_; }
    set {
      left_ = value;
    }
  }

  /// <summary>Field number for the "top" field.</summary>
  public const int TopFieldNumber = 6;
  private int top_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Top {
    get { return top_; }
    set {
      top_ = value;
    }
  }

  /// <summary>Field number for the "width" field.</summary>
  public const int WidthFieldNumber = 7;
  private int width_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Width {
    get { return width_; }
    set {
      width_ = value;
    }
  }

  /// <summary>Field number for the "height" field.</summary>
  public const int HeightFieldNumber = 8;
  private int height_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Height {
    get { return height_; }
    set {
      height_ = value;
    }
  }

  /// <summary>Field number for the "original_width" field.</summary>
  public const int OriginalWidthFieldNumber = 9;
  private int originalWidth_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int OriginalWidth {
    get { return originalWidth_; }
    set {
      originalWidth_ = value;
    }
  }

  /// <summary>Field number for the "original_height" field.</summary>
  public const int OriginalHeightFieldNumber = 10;
  private int originalHeight_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int OriginalHeight {
    get { return originalHeight_; }
    set {
      originalHeight_ = value;
    }
  }

  /// <summary>Field number for the "path" field.</summary>
  public const int PathFieldNumber = 11;
  /// <summary>
  /// Starts as "", never null, which lets the Length checks in hashing, sizing, writing and merging
  /// run without null tests.
  /// </summary>
  private string path_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Path {
    get { return path_; }
    set {
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null. Assign "" to clear
      // the field instead.
      path_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "password" field.</summary>
  public const int PasswordFieldNumber = 12;
  private string password_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Password {
    get { return password_; }
    set {
      password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "flag" field.</summary>
  public const int FlagFieldNumber = 13;
  private int flag_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Flag {
    get { return flag_; }
    set {
      flag_ = value;
    }
  }

  /// <summary>Field number for the "pid" field.</summary>
  public const int PidFieldNumber = 14;
  private int pid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pid {
    get { return pid_; }
    set {
      pid_ = value;
    }
  }

  /// <summary>Field number for the "sheet" field.</summary>
  public const int SheetFieldNumber = 15;
  /// <summary>
  /// Declared as uint32, so it is written with WriteUInt32. Large values take at most 5 bytes,
  /// while a negative int32 field takes 10.
  /// </summary>
  private uint sheet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint Sheet {
    get { return sheet_; }
    set {
      sheet_ = value;
    }
  }

  /// <summary>Field number for the "sheet_count" field.</summary>
  public const int SheetCountFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first field whose tag needs two bytes on the wire, which is why its size term
  /// in CalculateSize starts at 2.
  /// </summary>
  private uint sheetCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint SheetCount {
    get { return sheetCount_; }
    set {
      sheetCount_ = value;
    }
  }

  /// <summary>Field number for the "need_kill_pid" field.</summary>
  public const int NeedKillPidFieldNumber = 17;
  private int needKillPid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int NeedKillPid {
    get { return needKillPid_; }
    set {
      needKillPid_ = value;
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 18;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "text" field.</summary>
  public const int TextFieldNumber = 19;
  private string text_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Text {
    get { return text_; }
    set {
      text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "is_next_to_last" field.</summary>
  public const int IsNextToLastFieldNumber = 20;
  private int isNextToLast_;
  /// <summary>
  ///判断当前阅读位置是否是倒数第二页
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int IsNextToLast {
    get { return isNextToLast_; }
    set {
      isNextToLast_ = value;
    }
  }

  /// <summary>Field number for the "log_path" field.</summary>
  public const int LogPathFieldNumber = 21;
  private string logPath_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LogPath {
    get { return logPath_; }
    set {
      logPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// The as-cast turns any object that is not an OfficeCommandInfo into null, and the typed
  /// overload then returns false.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as OfficeCommandInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(OfficeCommandInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field in declaration order. The string comparisons below use ordinal value
    // equality, not reference identity.
    if (Type != other.Type) return false;
    if (Result != other.Result) return false;
    if (PageCount != other.PageCount) return false;
    if (CurPage != other.CurPage) return false;
    if (Left != other.Left) return false;
    if (Top != other.Top) return false;
    if (Width != other.Width) return false;
    if (Height != other.Height) return false;
    if (OriginalWidth != other.OriginalWidth) return false;
    if (OriginalHeight != other.OriginalHeight) return false;
    if (Path != other.Path) return false;
    if (Password != other.Password) return false;
    if (Flag != other.Flag) return false;
    if (Pid != other.Pid) return false;
    if (Sheet != other.Sheet) return false;
    if (SheetCount != other.SheetCount) return false;
    if (NeedKillPid != other.NeedKillPid) return false;
    if (Index != other.Index) return false;
    if (Text != other.Text) return false;
    if (IsNextToLast != other.IsNextToLast) return false;
    if (LogPath != other.LogPath) return false;
    // object.Equals treats two null sets as equal, but a message that holds unknown fields never
    // equals one that holds none.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field. For example, with only Type = 2
    // the result is 1 ^ 2 = 3. Defaults are skipped, matching Equals, so equal messages always
    // hash alike.
    int hash = 1;
    if (Type != 0) hash ^= Type.GetHashCode();
    if (Result != 0) hash ^= Result.GetHashCode();
    if (PageCount != 0) hash ^= PageCount.GetHashCode();
    if (CurPage != 0) hash ^= CurPage.GetHashCode();
    if (Left != 0) hash ^= Left.GetHashCode();
    if (Top != 0) hash ^= Top.GetHashCode();
    if (Width != 0) hash ^= Width.GetHashCode();
    if (Height != 0) hash ^= Height.GetHashCode();
    if (OriginalWidth != 0) hash ^= OriginalWidth.GetHashCode();
    if (OriginalHeight != 0) hash ^= OriginalHeight.GetHashCode();
    if (Path.Length != 0) hash ^= Path.GetHashCode();
    if (Password.Length != 0) hash ^= Password.GetHashCode();
    if (Flag != 0) hash ^= Flag.GetHashCode();
    if (Pid != 0) hash ^= Pid.GetHashCode();
    if (Sheet != 0) hash ^= Sheet.GetHashCode();
    if (SheetCount != 0) hash ^= SheetCount.GetHashCode();
    if (NeedKillPid != 0) hash ^= NeedKillPid.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Text.Length != 0) hash ^= Text.GetHashCode();
    if (IsNextToLast != 0) hash ^= IsNextToLast.GetHashCode();
    if (LogPath.Length != 0) hash ^= LogPath.GetHashCode();
    // Unknown fields also feed the hash, in line with their part in Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Returns a JSON rendering of the fields, meant for logging and debugging rather than for
  /// exchange.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Hands off to InternalWriteTo through the stream's buffer-based writer.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Writes fields in ascending field-number order and only when non-default. This must produce
  /// exactly the byte count CalculateSize reports.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // A tag is the field number shifted left 3 bits OR the wire type. Type is field 1 with varint
    // type 0, giving 8, so Type = 3 is written as bytes 8, 3.
    if (Type != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Type);
    }
    if (Result != 0) {
      // SheetCountFieldNumber has the value 16, which is also field 2's varint tag (2 << 3 = 16)
      // and the value case 16 reads back. Changing that constant changes this tag.
      output.WriteRawTag(SheetCountFieldNumber);
      output.WriteInt32(Result);
    }
    if (PageCount != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(PageCount);
    }
    if (CurPage != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(CurPage);
    }
    if (Left != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Left);
    }
    if (Top != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Top);
    }
    if (Width != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Width);
    }
    if (Height != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Height);
    }
    if (OriginalWidth != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(OriginalWidth);
    }
    if (OriginalHeight != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(OriginalHeight);
    }
    if (Path.Length != 0) {
      // Path is field 11 with length-delimited wire type 2, so 11 << 3 | 2 = 90. WriteString then
      // emits the UTF-8 byte length followed by the bytes.
      output.WriteRawTag(90);
      output.WriteString(Path);
    }
    if (Password.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(Password);
    }
    if (Flag != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Flag);
    }
    if (Pid != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Pid);
    }
    if (Sheet != 0) {
      output.WriteRawTag(120);
      output.WriteUInt32(Sheet);
    }
    if (SheetCount != 0) {
      // For field 16 the tag 16 << 3 = 128 no longer fits in seven bits, so it becomes the
      // two-byte varint 128, 1. Fields 17 to 21 follow the same pattern, for example Text as 19 <<
      // 3 | 2 = 154, written 154, 1.
      output.WriteRawTag(128, 1);
      output.WriteUInt32(SheetCount);
    }
    if (NeedKillPid != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(NeedKillPid);
    }
    if (Index != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(Index);
    }
    if (Text.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(Text);
    }
    if (IsNextToLast != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(IsNextToLast);
    }
    if (LogPath.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(LogPath);
    }
    // Unknown fields are written after all known ones, so fields this class does not recognize
    // survive a parse-and-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Adds the tag length plus the encoded value length for each non-default field. For example,
  /// Type = 300 needs 1 tag byte plus 2 varint bytes, 3 in all. A negative int32 counts 10 value
  /// bytes because it is sign-extended to 64 bits.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (Result != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
    }
    if (PageCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageCount);
    }
    if (CurPage != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurPage);
    }
    if (Left != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Left);
    }
    if (Top != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Top);
    }
    if (Width != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Width);
    }
    if (Height != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Height);
    }
    if (OriginalWidth != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OriginalWidth);
    }
    if (OriginalHeight != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OriginalHeight);
    }
    if (Path.Length != 0) {
      // ComputeStringSize includes the length prefix, so Path = "ab" adds 1 tag byte plus 1 length
      // byte plus 2 data bytes, 4 in all.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Path);
    }
    if (Password.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
    }
    if (Flag != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flag);
    }
    if (Pid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pid);
    }
    if (Sheet != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Sheet);
    }
    if (SheetCount != 0) {
      // The 2 here and below is the two-byte tag shared by fields 16 to 21.
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(SheetCount);
    }
    if (NeedKillPid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(NeedKillPid);
    }
    if (Index != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Text.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Text);
    }
    if (IsNextToLast != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(IsNextToLast);
    }
    if (LogPath.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(LogPath);
    }
    // Adds the size of preserved unknown fields so that the total matches what InternalWriteTo
    // emits.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Copies only the fields of other that are non-default. Merging therefore can overwrite values
  /// but can never reset a field here back to 0 or "".
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(OfficeCommandInfo other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    if (other.Type != 0) {
      Type = other.Type;
    }
    if (other.Result != 0) {
      Result = other.Result;
    }
    if (other.PageCount != 0) {
      PageCount = other.PageCount;
    }
    if (other.CurPage != 0) {
      CurPage = other.CurPage;
    }
    if (other.Left != 0) {
      Left = other.Left;
    }
    if (other.Top != 0) {
      Top = other.Top;
    }
    if (other.Width != 0) {
      Width = other.Width;
    }
    if (other.Height != 0) {
      Height = other.Height;
    }
    if (other.OriginalWidth != 0) {
      OriginalWidth = other.OriginalWidth;
    }
    if (other.OriginalHeight != 0) {
      OriginalHeight = other.OriginalHeight;
    }
    if (other.Path.Length != 0) {
      Path = other.Path;
    }
    if (other.Password.Length != 0) {
      Password = other.Password;
    }
    if (other.Flag != 0) {
      Flag = other.Flag;
    }
    if (other.Pid != 0) {
      Pid = other.Pid;
    }
    if (other.Sheet != 0) {
      Sheet = other.Sheet;
    }
    if (other.SheetCount != 0) {
      SheetCount = other.SheetCount;
    }
    if (other.NeedKillPid != 0) {
      NeedKillPid = other.NeedKillPid;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Text.Length != 0) {
      Text = other.Text;
    }
    if (other.IsNextToLast != 0) {
      IsNextToLast = other.IsNextToLast;
    }
    if (other.LogPath.Length != 0) {
      LogPath = other.LogPath;
    }
    // Combines both unknown-field sets, so unrecognized data from either message is kept.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads into this existing instance. Fields already set stay as they are unless the input
  /// carries a new value for them.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads tags until the input ends and assigns each recognized field through its property. The
  /// string setters therefore still apply their not-null check.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Multi-byte tags arrive
    // already decoded, so the bytes 128, 1 show up as 128.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag not listed goes into the unknown fields. That includes a known field number sent
        // with an unexpected wire type, such as field 1 as length-delimited, tag 10.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If a field occurs more than once in the input, each read overwrites the last, so the
          // final occurrence wins.
          Type = input.ReadInt32();
          break;
        }
        case 16: {
          Result = input.ReadInt32();
          break;
        }
        case 24: {
          PageCount = input.ReadInt32();
          break;
        }
        case 32: {
          CurPage = input.ReadInt32();
          break;
        }
        case 40: {
          Left = input.ReadInt32();
          break;
        }
        case 48: {
          Top = input.ReadInt32();
          break;
        }
        case 56: {
          Width = input.ReadInt32();
          break;
        }
        case 64: {
          Height = input.ReadInt32();
          break;
        }
        case 72: {
          OriginalWidth = input.ReadInt32();
          break;
        }
        case 80: {
          OriginalHeight = input.ReadInt32();
          break;
        }
        case 90: {
          Path = input.ReadString();
          break;
        }
        case 98: {
          Password = input.ReadString();
          break;
        }
        case 104: {
          Flag = input.ReadInt32();
          break;
        }
        case 112: {
          Pid = input.ReadInt32();
          break;
        }
        case 120: {
          Sheet = input.ReadUInt32();
          break;
        }
        // Tag 128 is field 16 (16 << 3 | 0), which was written as two bytes and is decoded here as
        // one value.
        case 128: {
          SheetCount = input.ReadUInt32();
          break;
        }
        case 136: {
          NeedKillPid = input.ReadInt32();
          break;
        }
        case 144: {
          Index = input.ReadInt32();
          break;
        }
        // Tag 154 is field 19 with wire type 2 (19 << 3 | 2). ReadString decodes the
        // length-prefixed UTF-8 bytes.
        case 154: {
          Text = input.ReadString();
          break;
        }
        case 160: {
          IsNextToLast = input.ReadInt32();
          break;
        }
        case 170: {
          LogPath = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion


#endregion Designer generated code
