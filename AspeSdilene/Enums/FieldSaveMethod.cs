/*
 * Two values: Value is 0 and the default, and CodeFromDto is 1.
 */
namespace AspeSdilene.Enums
{
    public enum FieldSaveMethod
    {
        Value = 0,
        CodeFromDto = 1
    }
}
