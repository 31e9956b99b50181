/*
 * Drives a CRM framework assembly entirely through reflection, keeping the loaded assembly, the
 * logged-on framework object and the contact being built in shared static fields. LogOn must run
 * first, because it loads the assembly that getMethode searches and creates the framework object
 * that the other methods call into. CreateContact then makes a contact that AddDataToContact fills
 * in and UpdateContact passes to Update, so those two must follow it. The Borland.Delphi namespace
 * adds delegate, interface and enum declarations that the methods above do not use.
 */
namespace k2Act7pt.Units {
public sealed class k2Act7pt {
  
/// <summary>
/// Null until LogOn assigns it, and getMethode calls GetTypes on it, so any lookup made before
/// LogOn throws.
/// </summary>
public static System.Reflection.Assembly actFrameWork;
public static System.Reflection.ConstructorInfo cActFramework;
public static object oActFramework;
/// <summary>
/// CreateContact sets this field and oActNewContact, and later calls reuse them, so each
/// CreateContact call replaces the contact that AddDataToContact and UpdateContact work on.
/// </summary>
public static object oActContactManager;
public static object oActNewContact;
public static System.Reflection.MethodInfo mLogOn;
public static System.Reflection.MethodInfo mIsLogOn;
public static System.Reflection.MethodInfo mGetContacts;
public static System.Reflection.MethodInfo mCreateContact;
/// <summary>
/// Searches every type whose simple Name equals MethodePath and returns the first public method
/// named MethodeName, or null if none matches. A parameterCount of 0 accepts any overload, so
/// ("Contact","set_FullName",0) takes the first setter found, while ("ActFramework","LogOn",4)
/// skips LogOn overloads that do not have exactly four parameters.
/// </summary>
public static System.Reflection.MethodInfo getMethode (string MethodePath, string MethodeName, [System.Runtime.InteropServices.DefaultParameterValue(0)] int parameterCount) {
  int MethodeEnd;
  System.Type FEntryType;
  int TypeEnd;
  System.Reflection.MethodInfo Result = null;
  int TypeIndex;
  // The end is count minus one and is raised to count inside the guard, so the do-while visits
  // indexes 0 to count-1, and an empty type list (-1) skips the loop.
  TypeEnd = (actFrameWork.GetTypes() != null ? actFrameWork.GetTypes().Length : 0) - 1;
  TypeIndex = 0;
  if (TypeEnd >= TypeIndex) {
    TypeEnd++;
    do {
      System.Type[] LLTypes = actFrameWork.GetTypes();
      FEntryType = LLTypes[TypeIndex];
      if (FEntryType.Name == MethodePath) {
        System.Reflection.MethodInfo[] LLActMethodes = FEntryType.GetMethods();
        int MethodeIndex;
        MethodeEnd = (LLActMethodes != null ? LLActMethodes.Length : 0) - 1;
        MethodeIndex = 0;
        if (MethodeEnd >= MethodeIndex) {
          MethodeEnd++;
          do {
            if (parameterCount == 0) {
              if (LLActMethodes[MethodeIndex].Name == MethodeName) {
                Result = LLActMethodes[MethodeIndex];
                return Result;
              }
            }
            else if (LLActMethodes[MethodeIndex].Name == MethodeName) {
              System.Reflection.ParameterInfo[] LParameters = LLActMethodes[MethodeIndex].GetParameters();
              if ((LParameters != null ? LParameters.Length : 0) == parameterCount) {
                Result = LLActMethodes[MethodeIndex];
                return Result;
              }
            }
            MethodeIndex++;
          } while (MethodeIndex != MethodeEnd);
        }
      }
      TypeIndex++;
    } while (TypeIndex != TypeEnd);
  }
  return Result;
}

/// <summary>
/// Returns 0 only when the framework reports it is logged on and -1 otherwise; every exception is
/// shown in a message box instead of being thrown to the caller.
/// </summary>
public static int LogOn (string UserName, string PassWord, string Host, string DbName) {
  System.Type FEntryType;
  int TypeEnd, TypeIndex;
  object Ok;
  int Result = -1;
  PassWord = PassWord.Trim();
  try {
    actFrameWork = System.Reflection.Assembly.Load(@"Act.Framework,Version=""7.1.1.0"",PublicKeyToken=""EBF6B2FF4D0A08AA"",Culture=""neutral""");
    System.Type[] LLTypes = actFrameWork.GetTypes();
    // The loop does not stop at a match, so if several types are named ActFramework the last one
    // found supplies the constructor; if none is found, Invoke below throws and the outer catch
    // leaves -1.
    k2Act7pt.cActFramework = null;
    TypeEnd = (LLTypes != null ? LLTypes.Length : 0) - 1;
    TypeIndex = 0;
    if (TypeEnd >= TypeIndex) {
      TypeEnd++;
      do {
        FEntryType = LLTypes[TypeIndex];
        if (FEntryType.Name == "ActFramework") {
          k2Act7pt.cActFramework = FEntryType.GetConstructor(System.Type.EmptyTypes);
        }
        TypeIndex++;
      } while (TypeIndex != TypeEnd);
    }
    k2Act7pt.mLogOn = k2Act7pt.getMethode("ActFramework", "LogOn", 4);
    k2Act7pt.mIsLogOn = k2Act7pt.getMethode("ActFramework", "get_IsLoggedOn", 0);
    k2Act7pt.oActFramework = k2Act7pt.cActFramework.Invoke(new object[0]);
    // A failed LogOn call only shows its message, and the IsLoggedOn check below still decides the
    // result.
    try {
      Ok = k2Act7pt.mLogOn.Invoke(k2Act7pt.oActFramework, new object[4]{UserName, PassWord, Host, DbName});
    }
    catch (System.Exception e_2) {
      System.Windows.Forms.MessageBox.Show(e_2.Message);
    }
    Ok = k2Act7pt.mIsLogOn.Invoke(k2Act7pt.oActFramework, new object[0]);
    // A boxed true gives "True" from ToString, so any other value leaves the result at -1.
    if (Ok.ToString() == "True") {
      Result = 0;
    }
  }
  catch (System.Exception e) {
    System.Windows.Forms.MessageBox.Show(e.Message);
  }
  return Result;
}

public static void LogOff () {
  object Ok;
  // The method is looked up again on each call and invoked on the object LogOn created.
  System.Reflection.MethodInfo LActMethode = k2Act7pt.getMethode("ActFramework", "LogOff", 0);
  try {
    Ok = LActMethode.Invoke(k2Act7pt.oActFramework, new object[0]);
  }
  catch (System.Exception e) {
    System.Windows.Forms.MessageBox.Show(e.Message);
  }
}

public static void CreateContact (string FirstName, string MiddleName, string LastName) {
  object ActFieldCollection;
  System.Reflection.MethodInfo LSetFullName = k2Act7pt.getMethode("Contact", "set_FullName", 0);
  System.Reflection.MethodInfo LSetNameParts = k2Act7pt.getMethode("ContactFieldCollection", "SetNameParts", 4);
  System.Reflection.MethodInfo LactFieldCollection = k2Act7pt.getMethode("Contact", "get_ContactFields", 0);
  k2Act7pt.mGetContacts = k2Act7pt.getMethode("ActFramework", "get_Contacts", 0);
  k2Act7pt.mCreateContact = k2Act7pt.getMethode("ContactManager", "CreateContact", 0);
  // With MiddleName "B" the full name is "Ann B Lee"; with a null or empty middle name it is "Ann
  // Lee", with no double space.
  string FullName = FirstName;
  if (!string.IsNullOrEmpty(MiddleName)) {
    FullName = FullName + " " + MiddleName + " " + LastName;
  }
  else {
    FullName = FullName + " " + LastName;
  }
  k2Act7pt.oActContactManager = k2Act7pt.mGetContacts.Invoke(k2Act7pt.oActFramework, new object[0]);
  k2Act7pt.oActNewContact = k2Act7pt.mCreateContact.Invoke(k2Act7pt.oActContactManager, new object[0]);
  ActFieldCollection = LactFieldCollection.Invoke(k2Act7pt.oActNewContact, new object[0]);
  object Ok = LSetFullName.Invoke(k2Act7pt.oActNewContact, new object[1]{FullName});
  // Only SetNameParts is guarded; failures in the lookups or earlier invokes reach the caller.
  try {
    Ok = LSetNameParts.Invoke(ActFieldCollection, new object[4]{FullName, FirstName, MiddleName, LastName});
  }
  catch (System.Exception e) {
    System.Windows.Forms.MessageBox.Show(e.Message);
  }
}

/// <summary>
/// Writes Data into the field named DbFieldName on the contact from CreateContact, through the
/// three-argument set_Item with true passed as the second argument.
/// </summary>
public static void AddDataToContact (string DbFieldName, string Data) {
  System.Reflection.MethodInfo LactContactField = k2Act7pt.getMethode("ContactFieldCollection", "set_Item", 3);
  System.Reflection.MethodInfo LactFieldCollection = k2Act7pt.getMethode("Contact", "get_ContactFields", 0);
  object ActFieldCollection = LactFieldCollection.Invoke(k2Act7pt.oActNewContact, new object[0]);
  object Ok = LactContactField.Invoke(ActFieldCollection, new object[3]{DbFieldName, true, Data});
}

/// <summary>
/// Calls Update from a type named MutableEntity on the current contact, so that contact must be an
/// instance of that type or Invoke throws.
/// </summary>
public static void UpdateContact () {
  System.Reflection.MethodInfo LMutableEntity = k2Act7pt.getMethode("MutableEntity", "Update", 0);
  object OK = LMutableEntity.Invoke(k2Act7pt.oActNewContact, new object[0]);
}
}
}

namespace Borland.Delphi {
  public delegate void TVCLFreeNotify (object AInstance);
  public delegate void TVCLInitLocaleOverride ();
  public delegate void _FinalizeHandler ();
  public delegate string TVCLGetClassName (System.Type AType, string ASuggestedName);

[TSubrange()]
[TInt32Subrange(System.Int32.MinValue, System.Int32.MaxValue, typeof(ByteBool))]
public enum ByteBool : sbyte {
  MinValue = 0,
  MaxValue = -1,
}
public interface IFreeNotify {
  void BeforeFree ();
}
public interface IProxySystemSupport {
  bool GetMethodAddress ([TAliasType(typeof(TClass))] Borland.Delphi.TClass AClass, [System.Runtime.InteropServices.In()] string AName, out System.Reflection.MemberInfo ACode);
}
public interface ITextDeviceFactory {
  int Open (Borland.Delphi.Text t, ushort Mode);
  int Close (Borland.Delphi.Text t);
}
public enum TPackageFlag : byte {
  pf_NeverBuild = 0,
  pf_DesignOnly = 1,
  pf_RunOnly = 2,
  pfDuplicateEnable = 3,
}
[System.Serializable()]
[System.FlagsAttribute()]
[TSetElementType(typeof(TPackageFlag))]
public enum TPackageFlags : byte {
  pf_NeverBuild = 0x1,
  pf_DesignOnly = 0x2,
  pf_RunOnly = 0x4,
  pfDuplicateEnable = 0x8,
}
public enum TTextLineBreakStyle : byte {
  tlbsLF = 0,
  tlbsCRLF = 1,
}
[TSubrange()]
[TInt32Subrange(System.Int32.MinValue, System.Int32.MaxValue, typeof(WordBool))]
public enum WordBool : short {
  MinValue = 0,
  MaxValue = -1,
}
}
