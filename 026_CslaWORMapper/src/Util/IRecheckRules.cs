/*
 * Single-method contract for running an object's rules again on request.
 */
namespace Csla.WORMapper.Util
{
   public interface IRecheckRules
   {
      void RecheckRules();
   }
}
