/*
 * Takes a CPF/CNPJ string, gets the matching client records from pesquisacontato, copies each one
 * field by field into an SdtsdtCliente and passes it to gravacontato, then returns the Codcli of
 * the last record handled. All three entry points seed the same fields and then run
 * executePrivate, which loads the session first because the save needs its Usuariocod. When the
 * search finds nothing, the code comes back empty and a not-found message is added to the returned
 * collection.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   [Serializable]
   public class contatoget : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: builds its own context and loads the data stores, and IsMain =
      /// true makes cleanup close that context's connections when the run ends.
      /// </summary>
      public contatoget( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Constructor for calls from another procedure: it shares the caller's context, and IsMain =
      /// false leaves that context's connections open.
      /// </summary>
      public contatoget( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Resets the outputs, runs initialize and then executePrivate, and copies the results into
      /// the out parameters. The message collection is created here rather than in initialize, so
      /// each call starts with an empty list.
      /// </summary>
      public void execute( string aP0_cpfcnpj ,
                           out string aP1_contatosCod ,
                           out GXBaseCollection<GeneXus.Utils.SdtMessages_Message> aP2_messages )
      {
         this.AV13cpfcnpj = aP0_cpfcnpj;
         this.AV12contatosCod = "" ;
         this.AV10messages = new GXBaseCollection<GeneXus.Utils.SdtMessages_Message>( context, "Message", "GeneXus") ;
         initialize();
         executePrivate();
         aP1_contatosCod=this.AV12contatosCod;
         aP2_messages=this.AV10messages;
      }

      /// <summary>
      /// Delegates to execute, then returns the message collection as the function result and the
      /// contact code through the out parameter.
      /// </summary>
      public GXBaseCollection<GeneXus.Utils.SdtMessages_Message> executeUdp( string aP0_cpfcnpj ,
                                                                             out string aP1_contatosCod )
      {
         execute(aP0_cpfcnpj, out aP1_contatosCod, out aP2_messages);
         return AV10messages ;
      }

      /// <summary>
      /// Runs the work on a thread-pool thread using a separate instance whose context takes its
      /// submit configuration from this one. The call returns without waiting for that work to
      /// finish.
      /// </summary>
      public void executeSubmit( string aP0_cpfcnpj ,
                                 out string aP1_contatosCod ,
                                 out GXBaseCollection<GeneXus.Utils.SdtMessages_Message> aP2_messages )
      {
         contatoget objcontatoget;
         objcontatoget = new contatoget();
         objcontatoget.AV13cpfcnpj = aP0_cpfcnpj;
         objcontatoget.AV12contatosCod = "" ;
         objcontatoget.AV10messages = new GXBaseCollection<GeneXus.Utils.SdtMessages_Message>( context, "Message", "GeneXus") ;
         objcontatoget.context.SetSubmitInitialConfig(context);
         objcontatoget.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objcontatoget);
         aP1_contatosCod=this.AV12contatosCod;
         aP2_messages=this.AV10messages;
      }

      /// <summary>
      /// Thread-pool callback: logs any exception to the event log under "WebDes" and then rethrows
      /// it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((contatoget)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("WebDes", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The session's Empresafilialcod selects the configuration, and its user fields feed the
         // debug lines and the later save.
         new getsessaoweb(context ).execute( out  AV18sdtsessao) ;
         new dpconfigweb(context ).execute(  AV18sdtsessao.gxTpr_Empresafilialcod, out  AV17sdtconfig) ;
         new debug(context ).execute( "Sessao:"+AV18sdtsessao.gxTpr_Usuario) ;
         new debug(context ).execute( "Aplicacao:"+gxdomainaplicacao.getDescription(context,AV8aplicacao)) ;
         AV20Usuario = AV18sdtsessao.gxTpr_Usuario;
         AV19Senha = AV18sdtsessao.gxTpr_Password;
         // The CPF/CNPJ is passed by ref, but pesquisacontato writes back the same value it
         // received. Its record list lands in AV15mz003stclies and its text messages in
         // AV9Cmessages.
         new pesquisacontato(context ).execute( ref  AV13cpfcnpj, out  AV15mz003stclies, out  AV9Cmessages) ;
         new debug(context ).execute( AV29Pgmname+"======>"+AV15mz003stclies.gxTpr_Aregs.ToJSonString(false)) ;
         // A match needs both Cret equal to "[T]" and at least one record. For example, Cret "[T]"
         // with zero records still takes the not-found branch.
         if ( ( StringUtil.StrCmp(AV15mz003stclies.gxTpr_Cret, "[T]") == 0 ) && ( AV15mz003stclies.gxTpr_Aregs.Count > 0 ) )
         {
            new debug(context ).execute( "=========:achou cnpj") ;
            // The collection is 1-based, so AV30GXV1 runs from 1 to Count inclusive.
            AV30GXV1 = 1;
            while ( AV30GXV1 <= AV15mz003stclies.gxTpr_Aregs.Count )
            {
               AV14mz003stclie = AV15mz003stclies.gxTpr_Aregs.Item(AV30GXV1);
               // One SdtsdtCliente is reused for every record, and these 18 fields are copied over
               // from the search result before each save.
               AV16sdtcliente.gxTpr_Codcli = AV14mz003stclie.gxTpr_Codcli;
               AV16sdtcliente.gxTpr_Cep = AV14mz003stclie.gxTpr_Cep;
               AV16sdtcliente.gxTpr_Cgccpf = AV14mz003stclie.gxTpr_Cgccpf;
               AV16sdtcliente.gxTpr_Cidade = AV14mz003stclie.gxTpr_Cidade;
               AV16sdtcliente.gxTpr_Complemento = AV14mz003stclie.gxTpr_Complemento;
               AV16sdtcliente.gxTpr_Ddd1 = AV14mz003stclie.gxTpr_Ddd1;
               AV16sdtcliente.gxTpr_Ddd2 = AV14mz003stclie.gxTpr_Ddd2;
               AV16sdtcliente.gxTpr_Email = AV14mz003stclie.gxTpr_Email;
               AV16sdtcliente.gxTpr_Endereco = AV14mz003stclie.gxTpr_Endereco;
               AV16sdtcliente.gxTpr_Fone1 = AV14mz003stclie.gxTpr_Fone1;
               AV16sdtcliente.gxTpr_Fone2 = AV14mz003stclie.gxTpr_Fone2;
               AV16sdtcliente.gxTpr_Localizacao = AV14mz003stclie.gxTpr_Localizacao;
               AV16sdtcliente.gxTpr_Loja = AV14mz003stclie.gxTpr_Loja;
               AV16sdtcliente.gxTpr_Nome = AV14mz003stclie.gxTpr_Nome;
               AV16sdtcliente.gxTpr_Numero = AV14mz003stclie.gxTpr_Numero;
               AV16sdtcliente.gxTpr_Pessoa = AV14mz003stclie.gxTpr_Pessoa;
               AV16sdtcliente.gxTpr_Tipocli = AV14mz003stclie.gxTpr_Tipocli;
               AV16sdtcliente.gxTpr_Uf = AV14mz003stclie.gxTpr_Uf;
               new gravacontato(context ).execute(  AV16sdtcliente.gxTpr_Codcli,  AV16sdtcliente,  AV18sdtsessao.gxTpr_Usuariocod) ;
               // Overwritten on each pass, so with two records the caller receives the second
               // record's Codcli.
               AV12contatosCod = AV16sdtcliente.gxTpr_Codcli;
               AV30GXV1 = AV30GXV1+1;
            }
            cleanup();
         }
         else
         {
            new debug(context ).execute( "=========:ops , nao achou cnpj:"+AV15mz003stclies.gxTpr_Cret) ;
            // Not-found case: the caller gets an empty code and one message of type 1 in the
            // returned collection.
            AV12contatosCod = "";
            new messageadd(context ).execute(  "ws",  "Cliente não encontrado.",  1, ref  AV10messages) ;
            new debug(context ).execute( "Pgm:"+AV29Pgmname+" - "+AV11sdtcontatos.ToJSonString(false)) ;
            cleanup();
         }
      }

      /// <summary>
      /// Shared exit path reached at the end of executePrivate. It closes connections only when
      /// this instance owns its context (IsMain), then calls exitApplication.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Creates the objects that executePrivate writes into and sets the program name used in the
      /// debug lines. AV8aplicacao is fixed at 1 here, and only its description is ever logged.
      /// </summary>
      public override void initialize( )
      {
         AV18sdtsessao = new SdtsdtSessao(context);
         AV17sdtconfig = new SdtsdtConfig(context);
         AV8aplicacao = 1;
         AV20Usuario = "";
         AV19Senha = "";
         AV15mz003stclies = new SdtMZ003STCLIES(context);
         AV9Cmessages = "";
         AV29Pgmname = "";
         AV14mz003stclie = new SdtMZ003STCLIE(context);
         AV16sdtcliente = new SdtsdtCliente(context);
         AV11sdtcontatos = new GXBaseCollection<SdtsdtContatos_sdtContatosItem>( context, "sdtContatosItem", "FenralixAppU8");
         /* GeneXus formulas. */
         AV29Pgmname = "ContatoGet";
         context.Gx_err = 0;
      }

      private short AV8aplicacao ;
      private int AV30GXV1 ;
      private string AV13cpfcnpj ;
      private string AV20Usuario ;
      private string AV29Pgmname ;
      private string AV12contatosCod ;
      private string AV9Cmessages ;
      private string AV19Senha ;
      private GXBaseCollection<SdtsdtContatos_sdtContatosItem> AV11sdtcontatos ;
      private string aP1_contatosCod ;
      private GXBaseCollection<GeneXus.Utils.SdtMessages_Message> aP2_messages ;
      private GXBaseCollection<GeneXus.Utils.SdtMessages_Message> AV10messages ;
      private SdtMZ003STCLIE AV14mz003stclie ;
      private SdtMZ003STCLIES AV15mz003stclies ;
      private SdtsdtConfig AV17sdtconfig ;
      private SdtsdtSessao AV18sdtsessao ;
      private SdtsdtCliente AV16sdtcliente ;
   }

}
