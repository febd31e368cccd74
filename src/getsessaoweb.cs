/*
 * Rebuilds the logged-in session, an SdtsdtSessao, from the JSON kept in the web session under the
 * key Sessao; getsessao only forwards its call to getsessaoweb.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class getsessaoweb : GXProcedure
   {
      public getsessaoweb( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtsdtSessao aP0_sdtSessao )
      {
         AV8sdtSessao = new SdtsdtSessao(context) ;
         // No message collection is passed, so this caller does not check whether the JSON could
         // be read.
         AV8sdtSessao.FromJSonString(context.GetSession().Get("Sessao"), null);
         aP0_sdtSessao=this.AV8sdtSessao;
      }

      private SdtsdtSessao AV8sdtSessao ;
   }

   public class getsessao : GXProcedure
   {
      public getsessao( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtsdtSessao aP0_sdtSessao )
      {
         new getsessaoweb(context ).execute( out  aP0_sdtSessao) ;
      }

   }

}
