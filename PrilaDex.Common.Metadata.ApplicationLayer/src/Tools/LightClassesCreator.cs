namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using System;
    using System.Linq;
    using System.Text;
    using PrilaDex.Common.Metadata.API.DTO;
    using PrilaDex.Common.Metadata.API.Services;

    /// <summary>
    /// Generates the light rows of a data: for each class whose objects are the items of a collection, a class
    /// "&lt;item class&gt;Light" derived from LightDataRow with a plain property per simple field (its value
    /// type), which DataAndUIMetadataWrapper.GetItem(s) fill with the columns asked for.
    /// </summary>
    public class LightClassesCreator : WrapperClassesCreator
    {
        public const string LightClassSuffix = "Light";

        private readonly bool generateUsings;
        private readonly bool generateNamespace;

        /// <param name="generateUsings">Put the usings of the classes before them (not when the caller writes
        /// its own).</param>
        /// <param name="generateNamespace">Put the classes in the namespace of the data's customization (not when
        /// the caller writes them in its namespace).</param>
        public LightClassesCreator(IDataMetadataService dataMetadataService, bool generateUsings, bool generateNamespace)
            : base(dataMetadataService)
        {
            this.generateUsings = generateUsings;
            this.generateNamespace = generateNamespace;
        }

        public new string Generate(string dataXPath)
        {
            Collect(dataXPath);

            var sb = new StringBuilder();
            if (generateUsings)
            {
                sb.AppendLine("using System;");
                sb.AppendLine("using " + typeof(LightDataRow).Namespace + ";");
                sb.AppendLine();
            }

            if (generateNamespace)
            {
                using (new BlockCreator(sb, "namespace " + CustomizationClassesCreator.GetNamespace(dataXPath) + Environment.NewLine + "{", "}"))
                {
                    WriteClasses(sb);
                }
            }
            else
            {
                WriteClasses(sb);
            }

            return sb.ToString();
        }

        private void WriteClasses(StringBuilder sb)
        {
            foreach (var itemClass in GetClasses(collectionItemClasses))
            {
                var name = itemClass.Name + LightClassSuffix;
                sb.AppendLine("/// <summary>" + name + " - light row of " + itemClass.Name + "</summary>");
                using (new BlockCreator(sb, "public class " + name + " : global::" + typeof(LightDataRow).FullName + Environment.NewLine + "{", "}"))
                {
                    foreach (var field in GetAllFields(itemClass).Where(f => f.Value.ValueTypeName != null))
                    {
                        sb.AppendLine(codeIndent + "public " + field.Value.ValueTypeName + " " + field.Key + " { get; set; }");
                    }
                }
                sb.AppendLine();
            }
        }
    }
}
