using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ValviVik.CribMaster.Util
{
  public class TypeHelper
  {
    public TypeHelper() { }

    /// <summary>
    /// Get a case insensitive lookup list of the specified type's public properties
    /// </summary>
    public static Hashtable GetUpperCasePropertyTable(Type aType)
    {
      PropertyInfo[] propertyInfoList = null;
      propertyInfoList =
          aType.GetProperties(
              BindingFlags.Instance | BindingFlags.Public);

      // GetProperties never returns null; an empty array means the type has no public instance
      // properties.
      if (propertyInfoList == null || propertyInfoList.Length == 0)
      {
        throw new Exception(
            "Class " + aType.Name +
            " has no bindable properties");
      }

      // Keys are names upper-cased with the invariant culture, so callers must upper-case the same
      // way: "partNo" is stored as "PARTNO".
      Hashtable result = new Hashtable(propertyInfoList.Length);
      foreach (PropertyInfo p in propertyInfoList)
      {
        // Exclude not browsable properties
        object[] attrs =
          p.GetCustomAttributes(typeof(BrowsableAttribute), true);
        // Only the first BrowsableAttribute counts, including one inherited from a base
        // declaration.
        if (attrs.Length > 0)
        {
          BrowsableAttribute browsable = attrs[0] as BrowsableAttribute;
          if (browsable != null && !browsable.Browsable)
          {
            continue; // skip this property
          }
        }

        string uppercaseName = p.Name.ToUpperInvariant();
        // Thrown for two public properties whose names differ only in case, since both map to one
        // key.
        if (result.ContainsKey(uppercaseName))
        {
          throw new Exception(
              "Class " + aType.Name +
              " contains duplicate property " +
              p.Name);
        }
        result.Add(uppercaseName, p);
      }
      return result;
    }

    /// <summary>
    /// Get the declared name of a public property of the specified type, matched case insensitively
    /// </summary>
    public static string GetCaseInsensitivePropertyName(Type type, string property)
    {
      PropertyInfo propertyInfoList = null;
      try
      {
        propertyInfoList =
            type.GetProperty(property, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
      }
      catch (AmbiguousMatchException)
      {
        // The IgnoreCase lookup throws when several properties match regardless of case; the retry
        // asks for the exact-case name and returns null if none matches.
        propertyInfoList =
            type.GetProperty(property, BindingFlags.Instance | BindingFlags.Public);
      }
      if (propertyInfoList != null)
        return propertyInfoList.Name;

      return null;
    }

    /// <summary>
    /// Check if derived type is a subclass of generic
    /// </summary>
    public static bool IsSubclassOfRawGeneric(Type generic, Type toCheck)
    {
      // Compares open generic definitions up the base chain: with MyList deriving from List<int>,
      // (typeof(List<>), typeof(MyList)) gives true. Interfaces are not examined, and a type equal
      // to generic also gives true.
      while (toCheck != null && toCheck != typeof(object))
      {
        var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
        if (generic == cur)
          return true;
        toCheck = toCheck.BaseType;
      }
      return false;
    }

    /// <summary>
    /// Serializes the given object to a stream copy
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Stream Serialize(object source)
    {
      // The returned stream is left at its end and belongs to the caller; Deserialize rewinds it
      // before reading.
      IFormatter formatter = new BinaryFormatter();
      Stream targetStream = new MemoryStream();

      formatter.Serialize(targetStream, source);
      return targetStream;
    }

    /// <summary>
    /// Deserializes a given stream to an object
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="stream"></param>
    /// <returns></returns>
    public static T Deserialize<T>(Stream stream)
    {
      IFormatter formatter = new BinaryFormatter();

      // The rewind is needed because Serialize leaves the stream at its end, so the stream must be
      // seekable.
      stream.Position = 0;
      return (T)formatter.Deserialize(stream);
    }

    /// <summary>
    /// This helper method is used to clone an object
    /// 
    /// It will serialize a copy to a memory stream
    /// Then convert it back to an object.
    /// 
    /// Basically a deep copy.
    /// 
    /// </summary>
    ///
    public static T Clone<T>(object source)
    {
      // Every object in the source graph must be serializable, and the result is cast to T, which
      // throws if the copied type does not match.
      return Deserialize<T>(Serialize(source));
    }


    /// <summary>
    /// Check if the object can be serialized
    /// </summary>
    /// <param name="ex">The object - maybe null</param>
    /// <returns></returns>
    public static Boolean CanSerialize(object ex)
    {
      // Any exception while serializing yields false instead of propagating.
      try
      {
        Serialize(ex);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Determines if the exception hierarchy is serializable and returns the offending element
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static Boolean IsSerializable(Exception e, out Exception failed)
    {
      // Checks only the Serializable flag of each type in the InnerException chain; field contents
      // are not checked, so CanSerialize can still fail.
      return ValidateException(e, out failed, delegate(Exception temp) { return temp.GetType().IsSerializable; });
    }


    /// <summary>
    /// Test and Validate an exception hierarchy for a predicate, returning the offending element
    /// </summary>
    /// <param name="e">Any exception, can be null</param>
    /// <param name="failed">Returns the offending element in the hierarchy, otherwise null is returned</param>
    /// <param name="decide">The criteria used to validate</param>
    /// <returns>Result of predicate</returns>
    public static Boolean ValidateException(Exception e, out Exception failed, Func<Exception, Boolean> decide)
    {
      Boolean result = true;
      Exception ex = e;
      // Follows InnerException only and stops at the first failure. A null e gives true with
      // failed null.
      while (result && (ex != null))
      {
        result = decide(ex);

        if (result)
          ex = ex.InnerException;
      }

      if (result)
        failed = null;
      else
        failed = ex;

      return result;
    }

    
    /// <summary>
    /// Determines if the exception hierarchy is serializable
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static Boolean IsSerializable(Exception e)
    {
      Exception failed;
      return IsSerializable(e, out failed);
    }
  }
}
