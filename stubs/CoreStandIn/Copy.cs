namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Reflection;

    /// <summary>
    /// 008 declares the same data twice, once for the service requests and once for the callbacks
    /// (for example ServiceClients.ContactService.Contact and CallbackListeners.ContactService.Contact).
    /// This copies one into the other by member name; enums go by their names.
    /// </summary>
    internal static class Copy
    {
        internal static T To<T>(object source)
        {
            return (T)Convert(source, typeof(T));
        }

        /// <summary>A copy of the object's members, for a callback sent later while it changes.</summary>
        internal static T Clone<T>(T source) where T : class, new()
        {
            return source == null ? null : (T)Members(source, typeof(T));
        }

        private static object Convert(object source, Type target)
        {
            if (source == null)
            {
                return null;
            }
            Type type = source.GetType();
            if (target.IsAssignableFrom(type))
            {
                return source;
            }
            if (target.IsEnum)
            {
                // Instant message media is INSTANT_MESSAGE in the conversation types and IM in the history types.
                string name = source.ToString();
                return Enum.Parse(target, name == "INSTANT_MESSAGE" && !Enum.IsDefined(target, name) ? "IM" : name);
            }
            if (target.IsArray)
            {
                Array from = (Array)source;
                Array to = Array.CreateInstance(target.GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++)
                {
                    to.SetValue(Convert(from.GetValue(i), target.GetElementType()), i);
                }
                return to;
            }
            return Members(source, target);
        }

        private static object Members(object source, Type target)
        {
            Type type = source.GetType();
            object result = Activator.CreateInstance(target);
            foreach (PropertyInfo property in target.GetProperties())
            {
                PropertyInfo from = type.GetProperty(property.Name);
                if (from != null && property.CanWrite)
                {
                    property.SetValue(result, Convert(from.GetValue(source, null), property.PropertyType), null);
                }
            }
            foreach (FieldInfo field in target.GetFields())
            {
                FieldInfo from = type.GetField(field.Name);
                if (from != null)
                {
                    field.SetValue(result, Convert(from.GetValue(source), field.FieldType));
                }
            }
            return result;
        }
    }
}
