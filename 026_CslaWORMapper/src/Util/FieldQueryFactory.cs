/*
 * Serializable generic holder for a table specification string, typed by itself and its field set.
 */
using Csla;
using System;

namespace Csla.WORMapper.Util
{
  [Serializable]
  public class FieldQueryFactory<F, T> where F : FieldQueryFactory<F, T> where T : FieldSet<T>
  {
    public string TableSpecification { get; set; }

    public FieldQueryFactory(string  tableSpecification)
    {
    }
  }
}
