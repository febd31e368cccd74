// Stand-in for the GeneXus runtime's procedure base class.
using System.Globalization;
using GeneXus.Application;
namespace GeneXus.Procedure
{
   public class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      public virtual void initialize( )
      {
      }

      public virtual void cleanup( )
      {
      }

      protected void exitApplication( )
      {
         /* A web procedure ends with its request: there is no application to exit. */
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = CultureInfo.CurrentCulture;
         return state => {
            CultureInfo.CurrentCulture = culture;
            callback( state );
         };
      }
   }
}
