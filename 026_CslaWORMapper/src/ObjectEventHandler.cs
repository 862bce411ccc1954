/*
 * Event handler signature carrying a sender and typed ObjectEventArgs<T>.
 */
namespace Csla.WORMapper
{
   public delegate void ObjectEventHandler<T>(object sender, ObjectEventArgs<T> args);
}
