/*
 * Saves one client record into the Contatos table under a given contact code, together with the
 * code of the user who saved it. execute stores its three arguments, builds the data store in
 * initialize and then runs the single INSERT OR REPLACE cursor. A second save under a code that
 * conflicts with an existing row replaces that row instead of adding one;
 * GravaContatoUpdatesASavedContact expects one row after two saves.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class gravacontato : GXProcedure
   {
      public gravacontato( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_codcli ,
                           SdtsdtCliente aP1_sdtcliente ,
                           int aP2_UsuarioCod )
      {
         this.AV8codcli = aP0_codcli;
         this.AV9sdtcliente = aP1_sdtcliente;
         this.AV10UsuarioCod = aP2_UsuarioCod;
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         // Values are bound by position to the distinct @names in the statement, so this list must
         // keep the INSERT's column order: code, the seventeen client fields, then the user code.
         // The key comes from aP0_codcli, and the client's own gxTpr_Codcli is not written. A null
         // aP1_sdtcliente throws NullReferenceException.
         pr_default.execute(0, new Object[] {AV8codcli, AV9sdtcliente.gxTpr_Loja, AV9sdtcliente.gxTpr_Nome, AV9sdtcliente.gxTpr_Cgccpf, AV9sdtcliente.gxTpr_Pessoa, AV9sdtcliente.gxTpr_Tipocli, AV9sdtcliente.gxTpr_Endereco, AV9sdtcliente.gxTpr_Numero, AV9sdtcliente.gxTpr_Complemento, AV9sdtcliente.gxTpr_Cidade, AV9sdtcliente.gxTpr_Uf, AV9sdtcliente.gxTpr_Cep, AV9sdtcliente.gxTpr_Localizacao, AV9sdtcliente.gxTpr_Ddd1, AV9sdtcliente.gxTpr_Fone1, AV9sdtcliente.gxTpr_Ddd2, AV9sdtcliente.gxTpr_Fone2, AV9sdtcliente.gxTpr_Email, AV10UsuarioCod});
         pr_default.close(0);
      }

      public override void initialize( )
      {
         // Cursor 0 gets an empty buffer list, because the INSERT returns no columns to copy.
         pr_default = new DataStoreProvider(context, new GeneXus.Programs.gravacontato__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
      }

      private string AV8codcli ;
      private SdtsdtCliente AV9sdtcliente ;
      private int AV10UsuarioCod ;
      private DataStoreProvider pr_default ;
   }

   public class gravacontato__default : DataStoreHelperBase
   {
      public override string[] getCursors( )
      {
         return new string[] {
            "INSERT OR REPLACE INTO Contatos (ContatosCod, Loja, Nome, CgcCpf, Pessoa, TipoCli, Endereco, Numero, Complemento, Cidade, Uf, Cep, Localizacao, Ddd1, Fone1, Ddd2, Fone2, Email, UsuarioCod) VALUES (@ContatosCod, @Loja, @Nome, @CgcCpf, @Pessoa, @TipoCli, @Endereco, @Numero, @Complemento, @Cidade, @Uf, @Cep, @Localizacao, @Ddd1, @Fone1, @Ddd2, @Fone2, @Email, @UsuarioCod)"
         };
      }

   }

}
