/*
 * Declares two attributes for mapping code to storage: TableAttribute puts a table name on a
 * class, and FieldAttribute puts a field name on a property together with an AspeSdilene save
 * method and an identity flag.
 */
using System;

namespace AspeServer.Interface.Atributy
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        /// <summary>
        /// Defaults the save method to Value, so a field named without a method is written on
        /// every save.
        /// </summary>
        public FieldAttribute(string fieldName)
            : this(fieldName, AspeSdilene.Enums.FieldSaveMethod.Value)
        {
        }

        public FieldAttribute(string fieldName, AspeSdilene.Enums.FieldSaveMethod saveMethod)
        {
            FieldName = fieldName;
            SaveMethod = saveMethod;
            // IsIdentity starts false and is the only property with a public setter, so a usage
            // turns it on with a named argument such as IsIdentity = true.
            IsIdentity = false;
        }

        public string FieldName { get; private set; }
        public bool IsIdentity { get; set; }
        public AspeSdilene.Enums.FieldSaveMethod SaveMethod { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; private set; }
    }
}
