using System;

namespace Alnelia.Framework
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Copies every readable and writable property of source onto target, in place.
        /// </summary>
        public static void AssembleModel<T>(this T target, T source)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(target, property.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// A new TTarget holding the values of the source's properties of the same name and type.
        /// </summary>
        public static TTarget EntityAssembleFromModel<TSource, TTarget>(this TSource source) where TTarget : new()
        {
            var target = new TTarget();
            foreach (var property in typeof(TSource).GetProperties())
            {
                var targetProperty = typeof(TTarget).GetProperty(property.Name);
                if (property.CanRead && targetProperty != null && targetProperty.CanWrite
                    && targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                    targetProperty.SetValue(target, property.GetValue(source, null), null);
            }
            return target;
        }
    }
}
