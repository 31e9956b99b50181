// Stand-in for the ACT! 7 CRM's Act.Framework assembly (a host program that can't be had here):
// only what src/k2Act7pt.cs calls through reflection. The database is a plain text file named by the
// database name; saving a contact appends its full name, then name=value for each field set, tab-separated.
namespace Act.Framework {
public class ActFramework {
  internal string DatabaseName;
  public void LogOn (string userName, string password, string serverName, string databaseName) {
    if (string.IsNullOrEmpty(userName)) {
      throw new System.ArgumentException("A user name is required to log on.");
    }
    DatabaseName = databaseName;
  }
  public bool IsLoggedOn {
    get { return DatabaseName != null; }
  }
  public void LogOff () {
    DatabaseName = null;
  }
  public ContactManager Contacts {
    get { return new ContactManager(this); }
  }
}
public class ContactManager {
  private ActFramework Framework;
  internal ContactManager (ActFramework framework) {
    Framework = framework;
  }
  public Contact CreateContact () {
    return new Contact(Framework);
  }
}
public abstract class MutableEntity {
  private ActFramework Framework;
  internal MutableEntity (ActFramework framework) {
    Framework = framework;
  }
  internal abstract string Record ();
  public void Update () {
    System.IO.File.AppendAllText(Framework.DatabaseName, Record() + System.Environment.NewLine);
  }
}
public class Contact : MutableEntity {
  private ContactFieldCollection Fields = new ContactFieldCollection();
  internal Contact (ActFramework framework) : base(framework) {
  }
  public string FullName { get; set; }
  public ContactFieldCollection ContactFields {
    get { return Fields; }
  }
  internal override string Record () {
    return FullName + Fields.Record;
  }
}
public class ContactFieldCollection {
  internal System.Text.StringBuilder Record = new System.Text.StringBuilder();
  public void SetNameParts (string fullName, string firstName, string middleName, string lastName) {
    this["FirstName", true] = firstName;
    this["MiddleName", true] = middleName;
    this["LastName", true] = lastName;
  }
  public object this[string fieldName, bool isDatabaseName] {
    set { Record.Append('\t').Append(fieldName).Append('=').Append(value); }
  }
}
}
