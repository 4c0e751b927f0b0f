using System.Linq;
using System.Reflection;

static class Arguments
{
    /// <summary>
    /// Arguments for a call through reflection: each int is its parameter's position, each bool
    /// false, and anything else its parameter's name.
    /// </summary>
    public static object[] For(MethodInfo method)
    {
        return method.GetParameters().Select(p =>
        {
            var type = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
            return type == typeof(int) ? p.Position : type == typeof(bool) ? (object)false : p.Name;
        }).ToArray();
    }
}
