namespace PrilaDex.Common.Platform.Scripting.Base.Interfaces.Script
{
    /// <summary>
    /// The layout of a C# script as the code editor shows it: the usings, the class (its namespace, name and
    /// interfaces) it stands in, the read-only code before the part the user edits, and that editable part.
    /// </summary>
    public interface ICSharpScriptBuilder
    {
        int Version { get; set; }

        string Usings { get; set; }

        string EditableBody { get; set; }

        string GetClassName();

        string GetDefaultEditableBody();

        string GetDefaultUsings();

        string GetInterfaces();

        string GetNamespace();

        string GetReadonlyBody();
    }
}
