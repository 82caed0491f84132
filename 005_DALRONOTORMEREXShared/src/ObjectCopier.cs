using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Deep copies objects through a BinaryFormatter round trip in memory. Every object reachable
    /// from the source must be serializable, or Serialize throws.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Perform a deep copy of the object via serialization.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <returns>The copied object.</returns>
        public static T Clone<T>(T source)
        {
            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            // Only the static type T and its first generic argument are checked. Runtime subtypes
            // and nested members are not checked until serialization.
            if (!IsSerializable(typeof(T)))
            {
                throw new ArgumentException("Type is not serializable.", nameof(source));
            }

            IFormatter formatter = new BinaryFormatter();
            using (Stream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // The stream is rewound so that Deserialize reads from the start of what was just
                // written.
                stream.Seek(0, SeekOrigin.Begin);
                return (T) formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Worked example: List&lt;PointXY&gt; passes because List and PointXY are serializable.
        /// Dictionary&lt;K,V&gt; is checked on K only.
        /// </summary>
        private static bool IsSerializable(Type type)
        {
            return type.IsSerializable ||
                   (type.IsGenericType
                    && type.GetGenericArguments()[0].IsSerializable);
        }
    }
}
