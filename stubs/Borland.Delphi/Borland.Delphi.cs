// Stand-in for the Delphi for .NET runtime (Borland.Delphi), which no registry serves:
// only the types and constructors that the Borland.Delphi part of src/k2Act7pt.cs names, empty.
namespace Borland.Delphi {
public class TClass {
}
public class Text {
}
public sealed class TSubrangeAttribute : System.Attribute {
}
public sealed class TInt32SubrangeAttribute : System.Attribute {
  public TInt32SubrangeAttribute (int MinValue, int MaxValue, System.Type AType) {
  }
}
public sealed class TAliasTypeAttribute : System.Attribute {
  public TAliasTypeAttribute (System.Type AType) {
  }
}
public sealed class TSetElementTypeAttribute : System.Attribute {
  public TSetElementTypeAttribute (System.Type AType) {
  }
}
}
