/*
 * Walks two object graphs in step and names each failing spot by a path such as
 * .Posts[0].ObservedData[1].
 */
using System;
using System.Collections;
using System.Reflection;
using Xunit;

namespace HydroMaster.Tests
{
    /// <summary>
    /// Compares two objects by their public fields, down through lists, arrays and nested objects;
    /// NaN equals NaN.
    /// </summary>
    internal static class Same
    {
        public static void Fields(object expected, object actual, string path = "")
        {
            // Passes only when both sides are null.
            if (expected == null || actual == null)
            {
                Assert.True(expected == actual, path + ": one side is null");
                return;
            }
            Type type = expected.GetType();
            Assert.Equal(type, actual.GetType());
            // Leaves use Equals rather than ==, which is why a double NaN matches NaN.
            if (type.IsPrimitive || type.IsEnum || expected is string || expected is DateTime || expected is decimal)
            {
                Assert.True(expected.Equals(actual), $"{path}: expected {expected}, got {actual}");
                return;
            }
            // IList covers both arrays and List<T>; counts must agree before items are compared by
            // index.
            if (expected is IList expectedList)
            {
                var actualList = (IList)actual;
                Assert.True(expectedList.Count == actualList.Count, $"{path}: expected {expectedList.Count} items, got {actualList.Count}");
                for (int i = 0; i < expectedList.Count; i++)
                    Fields(expectedList[i], actualList[i], $"{path}[{i}]");
                return;
            }
            // Only public instance fields are walked, so values held in properties or private
            // fields are never compared.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                Fields(field.GetValue(expected), field.GetValue(actual), path + "." + field.Name);
        }
    }
}
