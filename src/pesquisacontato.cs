/*
 * Searches for client records by CNPJ through a SOAP client chosen by the session's
 * Empresafilialcod and returns them in the shared SdtMZ003STCLIES shape, along with any error
 * text. executePrivate reads the session and configuration, matches the code against eight
 * branches, configures the location in S111, calls clielst, checks the SOAP error in S121 and
 * converts the reply through a JSON round trip. Codes that match no branch use the same client as
 * "09.04". A SOAP error or a first record whose Cret is "F" ends up as type-1 messages serialized
 * into the text output. initialize must run before executePrivate.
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
   public class pesquisacontato : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: creates and owns its context, so cleanup closes that context's
      /// connections.
      /// </summary>
      public pesquisacontato( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Constructor for nested calls: reuses the caller's context and leaves its connections open
      /// on cleanup.
      /// </summary>
      public pesquisacontato( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// aP0_Cnpj is ref, but it comes back unchanged because executePrivate never assigns
      /// AV11Cnpj. The record list and text messages start empty and are filled by executePrivate.
      /// </summary>
      public void execute( ref string aP0_Cnpj ,
                           out SdtMZ003STCLIES aP1_mz003stclies ,
                           out string aP2_cmessages )
      {
         this.AV11Cnpj = aP0_Cnpj;
         this.AV12mz003stclies = new SdtMZ003STCLIES(context) ;
         this.AV13cmessages = "" ;
         initialize();
         executePrivate();
         aP0_Cnpj=this.AV11Cnpj;
         aP1_mz003stclies=this.AV12mz003stclies;
         aP2_cmessages=this.AV13cmessages;
      }

      /// <summary>
      /// Returns the serialized message text as the function result and the records through the out
      /// parameter.
      /// </summary>
      public string executeUdp( ref string aP0_Cnpj ,
                                out SdtMZ003STCLIES aP1_mz003stclies )
      {
         execute(ref aP0_Cnpj, out aP1_mz003stclies, out aP2_cmessages);
         return AV13cmessages ;
      }

      /// <summary>
      /// Queues the search on the thread pool using a fresh instance configured from this context,
      /// and returns without waiting for it.
      /// </summary>
      public void executeSubmit( ref string aP0_Cnpj ,
                                 out SdtMZ003STCLIES aP1_mz003stclies ,
                                 out string aP2_cmessages )
      {
         pesquisacontato objpesquisacontato;
         objpesquisacontato = new pesquisacontato();
         objpesquisacontato.AV11Cnpj = aP0_Cnpj;
         objpesquisacontato.AV12mz003stclies = new SdtMZ003STCLIES(context) ;
         objpesquisacontato.AV13cmessages = "" ;
         objpesquisacontato.context.SetSubmitInitialConfig(context);
         objpesquisacontato.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpesquisacontato);
         aP0_Cnpj=this.AV11Cnpj;
         aP1_mz003stclies=this.AV12mz003stclies;
         aP2_cmessages=this.AV13cmessages;
      }

      /// <summary>
      /// Thread-pool callback: logs any exception to the event log under "WebDes" and then rethrows
      /// it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pesquisacontato)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("WebDes", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The session is read first. Its Empresafilialcod picks both the configuration record and
         // the SOAP client to call, and its user and password are sent to clielst.
         new getsessao(context ).execute( out  AV14sdtSessao) ;
         AV13cmessages = "" ;
         new dpconfigweb(context ).execute(  AV14sdtSessao.gxTpr_Empresafilialcod, out  AV27sdtConfig) ;
         AV21EmpresafilialCod = AV14sdtSessao.gxTpr_Empresafilialcod;
         new debug(context ).execute( "*****Empresa:"+AV21EmpresafilialCod) ;
         new debug(context ).execute( "Sessao:"+AV14sdtSessao.gxTpr_Usuario) ;
         // Each matched code uses its own client and result type, but every branch takes the same
         // steps in the same order: fetch the named location, fill it from configuration in S111,
         // call clielst, check the SOAP error in S121, and copy the reply into AV12mz003stclies.
         if ( StringUtil.StrCmp(AV21EmpresafilialCod, "04.01") == 0 )
         {
            // The fetched location replaces the empty GxLocation created in initialize, and S111
            // then writes into it.
            AV22Location = SoapParm.getlocation( context, "MZ040103");
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            // clielst receives the session user, the session password and the CNPJ exactly as the
            // caller passed it.
            AV20MZ0401STCLIES = AV17MZ040103.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
            S121 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            // The client-specific result is serialized to JSON and parsed into the common
            // SdtMZ003STCLIES. AV10Messages is handed to the parse, and its boolean result is kept
            // in AV18IsOk.
            AV18IsOk = AV12mz003stclies.FromJSonString(AV20MZ0401STCLIES.ToJSonString(false, true), AV10Messages);
         }
         else
         {
            if ( StringUtil.StrCmp(AV21EmpresafilialCod, "04.03") == 0 )
            {
               AV22Location = SoapParm.getlocation( context, "MZ040303");
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               AV23MZ0403STCLIES = AV24MZ040303.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
               S121 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               AV18IsOk = AV12mz003stclies.FromJSonString(AV23MZ0403STCLIES.ToJSonString(false, true), AV10Messages);
            }
            else
            {
               if ( StringUtil.StrCmp(AV21EmpresafilialCod, "04.04") == 0 )
               {
                  AV22Location = SoapParm.getlocation( context, "MZ040403");
                  S111 ();
                  if ( returnInSub )
                  {
                     cleanup();
                     if (true) return;
                  }
                  AV44MZ0404STCLIES = AV45MZ040403.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                  S121 ();
                  if ( returnInSub )
                  {
                     cleanup();
                     if (true) return;
                  }
                  AV18IsOk = AV12mz003stclies.FromJSonString(AV44MZ0404STCLIES.ToJSonString(false, true), AV10Messages);
               }
               else
               {
                  if ( StringUtil.StrCmp(AV21EmpresafilialCod, "20.01") == 0 )
                  {
                     AV22Location = SoapParm.getlocation( context, "MZ200103");
                     S111 ();
                     if ( returnInSub )
                     {
                        cleanup();
                        if (true) return;
                     }
                     AV47MZ2001STCLIES = AV46MZ200103.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                     S121 ();
                     if ( returnInSub )
                     {
                        cleanup();
                        if (true) return;
                     }
                     AV18IsOk = AV12mz003stclies.FromJSonString(AV47MZ2001STCLIES.ToJSonString(false, true), AV10Messages);
                  }
                  else
                  {
                     if ( StringUtil.StrCmp(AV21EmpresafilialCod, "09.01") == 0 )
                     {
                        AV22Location = SoapParm.getlocation( context, "MZ090103");
                        S111 ();
                        if ( returnInSub )
                        {
                           cleanup();
                           if (true) return;
                        }
                        AV48MZ0901STCLIES = AV49MZ090103.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                        S121 ();
                        if ( returnInSub )
                        {
                           cleanup();
                           if (true) return;
                        }
                        AV18IsOk = AV12mz003stclies.FromJSonString(AV48MZ0901STCLIES.ToJSonString(false, true), AV10Messages);
                     }
                     else
                     {
                        if ( StringUtil.StrCmp(AV21EmpresafilialCod, "09.04") == 0 )
                        {
                           AV22Location = SoapParm.getlocation( context, "MZ090403");
                           S111 ();
                           if ( returnInSub )
                           {
                              cleanup();
                              if (true) return;
                           }
                           AV52MZ0904STCLIES = AV56MZ090403.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                           S121 ();
                           if ( returnInSub )
                           {
                              cleanup();
                              if (true) return;
                           }
                           AV18IsOk = AV12mz003stclies.FromJSonString(AV52MZ0904STCLIES.ToJSonString(false, true), AV10Messages);
                        }
                        else
                        {
                           if ( StringUtil.StrCmp(AV21EmpresafilialCod, "09.05") == 0 )
                           {
                              AV22Location = SoapParm.getlocation( context, "MZ090503");
                              S111 ();
                              if ( returnInSub )
                              {
                                 cleanup();
                                 if (true) return;
                              }
                              AV53MZ0905STCLIES = AV54MZ090503.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                              S121 ();
                              if ( returnInSub )
                              {
                                 cleanup();
                                 if (true) return;
                              }
                              AV18IsOk = AV12mz003stclies.FromJSonString(AV53MZ0905STCLIES.ToJSonString(false, true), AV10Messages);
                           }
                           else
                           {
                              if ( StringUtil.StrCmp(AV21EmpresafilialCod, "09.06") == 0 )
                              {
                                 AV22Location = SoapParm.getlocation( context, "MZ090603");
                                 S111 ();
                                 if ( returnInSub )
                                 {
                                    cleanup();
                                    if (true) return;
                                 }
                                 AV55MZ0906STCLIES = AV57MZ090603.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                                 S121 ();
                                 if ( returnInSub )
                                 {
                                    cleanup();
                                    if (true) return;
                                 }
                                 AV18IsOk = AV12mz003stclies.FromJSonString(AV55MZ0906STCLIES.ToJSonString(false, true), AV10Messages);
                              }
                              else
                              {
                                 // Fallback for any code not matched above, including an empty
                                 // one. It uses the same location name and client as the "09.04"
                                 // branch.
                                 AV22Location = SoapParm.getlocation( context, "MZ090403");
                                 S111 ();
                                 if ( returnInSub )
                                 {
                                    cleanup();
                                    if (true) return;
                                 }
                                 AV52MZ0904STCLIES = AV56MZ090403.clielst( AV14sdtSessao.gxTpr_Usuario, AV14sdtSessao.gxTpr_Password, AV11Cnpj);
                                 S121 ();
                                 if ( returnInSub )
                                 {
                                    cleanup();
                                    if (true) return;
                                 }
                                 AV18IsOk = AV12mz003stclies.FromJSonString(AV52MZ0904STCLIES.ToJSonString(false, true), AV10Messages);
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
         // Only the first record is inspected after the call. If its Cret is "F", its Cmessage is
         // added as a type-1 message, and the whole list is serialized again into AV13cmessages,
         // so any message S121 added is still included.
         if ( AV12mz003stclies.gxTpr_Aregs.Count >= 1 )
         {
            // Item(1) is the first element because the collection is 1-based, and the Count check
            // above keeps this from reading an empty list.
            if ( StringUtil.StrCmp(AV12mz003stclies.gxTpr_Aregs.Item(1).gxTpr_Cret, "F") == 0 )
            {
               new messageadd(context ).execute(  "ws",  AV12mz003stclies.gxTpr_Aregs.Item(1).gxTpr_Cmessage,  1, ref  AV10Messages) ;
               AV13cmessages = AV10Messages.ToJSonString(false);
            }
         }
         cleanup();
      }

      /// <summary>
      /// Fills the location fetched just before from AV27sdtConfig: host and base URL are trimmed,
      /// timeout and secure flag are cast to short, and the values are then written to the debug
      /// log. It must follow both dpconfigweb and SoapParm.getlocation, because it reads the
      /// first's output and writes into the second's.
      /// </summary>
      protected void S111( )
      {
         /* 'CONFIGWS' Routine */
         AV22Location.Host = StringUtil.Trim( AV27sdtConfig.gxTpr_Confighost);
         AV22Location.BaseUrl = StringUtil.Trim( AV27sdtConfig.gxTpr_Configbaseu);
         // The (short) casts run in C#'s default unchecked context, so values outside the short
         // range wrap instead of failing.
         AV22Location.Timeout = (short)(AV27sdtConfig.gxTpr_Configtimeout);
         AV22Location.Port = AV27sdtConfig.gxTpr_Configport;
         AV22Location.Secure = (short)(AV27sdtConfig.gxTpr_Configsecure);
         AV22Location.CancelOnError = 2;
         new debug(context ).execute( "Empresa:"+AV21EmpresafilialCod) ;
         new debug(context ).execute( "Host:"+AV22Location.Host) ;
         new debug(context ).execute( "Baseurl:"+AV22Location.BaseUrl) ;
         // Port and timeout are formatted with StringUtil.Str for the debug log only.
         new debug(context ).execute( "Port:"+StringUtil.Str( AV22Location.Port, 10, 2)) ;
         new debug(context ).execute( "timeout:"+StringUtil.Str( AV22Location.Timeout, 10, 2)) ;
         new debug(context ).execute( "Executando o webservice...") ;
      }

      /// <summary>
      /// Checks the context's SOAP error code right after the clielst call it guards. A nonzero
      /// code adds the SOAP error message as a type-1 message and stores the serialized list in
      /// AV13cmessages. Zero clears AV13cmessages.
      /// </summary>
      protected void S121( )
      {
         /* 'ANALISARERRO' Routine */
         new debug(context ).execute( "============= errows=================") ;
         AV43errCod = context.GetSoapErr();
         if ( AV43errCod != 0 )
         {
            new debug(context ).execute( "erro:"+context.GetSoapErrMsg()) ;
            new messageadd(context ).execute(  "ws",  context.GetSoapErrMsg(),  1, ref  AV10Messages) ;
            AV13cmessages = AV10Messages.ToJSonString(false);
         }
         else
         {
            new debug(context ).execute( "======>tudo certo:"+StringUtil.Str( AV43errCod, 6, 0)) ;
            AV13cmessages = "";
         }
      }

      /// <summary>
      /// Exit path called at the end of executePrivate. It closes connections only when this
      /// instance owns its context, then calls exitApplication.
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
      /// Creates the client and result objects for all eight branches up front, although a run uses
      /// only one pair. AV10Messages is also recreated here, so each run starts with an empty
      /// message list.
      /// </summary>
      public override void initialize( )
      {
         AV14sdtSessao = new SdtsdtSessao(context);
         AV27sdtConfig = new SdtsdtConfig(context);
         AV21EmpresafilialCod = "";
         AV22Location = new GeneXus.Utils.GxLocation();
         AV20MZ0401STCLIES = new GeneXus.Programs.webservices.SdtMZ0401STCLIES(context);
         AV17MZ040103 = new GeneXus.Programs.webservices.SdtMZ040103(context);
         AV10Messages = new GXBaseCollection<GeneXus.Utils.SdtMessages_Message>( context, "Message", "GeneXus");
         AV12mz003stclies = new SdtMZ003STCLIES(context);
         AV23MZ0403STCLIES = new GeneXus.Programs.webservices.SdtMZ0403STCLIES(context);
         AV24MZ040303 = new GeneXus.Programs.webservices.SdtMZ040303(context);
         AV44MZ0404STCLIES = new GeneXus.Programs.webservices.SdtMZ0404STCLIES(context);
         AV45MZ040403 = new GeneXus.Programs.webservices.SdtMZ040403(context);
         AV47MZ2001STCLIES = new GeneXus.Programs.webservices.SdtMZ2001STCLIES(context);
         AV46MZ200103 = new GeneXus.Programs.webservices.SdtMZ200103(context);
         AV48MZ0901STCLIES = new GeneXus.Programs.webservices.SdtMZ0901STCLIES(context);
         AV49MZ090103 = new GeneXus.Programs.webservices.SdtMZ090103(context);
         AV52MZ0904STCLIES = new GeneXus.Programs.webservices.SdtMZ0904STCLIES(context);
         AV56MZ090403 = new GeneXus.Programs.webservices.SdtMZ090403(context);
         AV53MZ0905STCLIES = new GeneXus.Programs.webservices.SdtMZ0905STCLIES(context);
         AV54MZ090503 = new GeneXus.Programs.webservices.SdtMZ090503(context);
         AV55MZ0906STCLIES = new GeneXus.Programs.webservices.SdtMZ0906STCLIES(context);
         AV57MZ090603 = new GeneXus.Programs.webservices.SdtMZ090603(context);
         context.Gx_err = 0;
      }

      private int AV43errCod ;
      /// <summary>
      /// Set only from the caller's argument and sent unchanged to clielst.
      /// </summary>
      private string AV11Cnpj ;
      private string AV21EmpresafilialCod ;
      private bool returnInSub ;
      private bool AV18IsOk ;
      private string AV13cmessages ;
      private GeneXus.Programs.webservices.SdtMZ040303 AV24MZ040303 ;
      private GeneXus.Programs.webservices.SdtMZ090103 AV49MZ090103 ;
      private GeneXus.Programs.webservices.SdtMZ090403 AV56MZ090403 ;
      private GeneXus.Programs.webservices.SdtMZ090603 AV57MZ090603 ;
      private string aP0_Cnpj ;
      private SdtMZ003STCLIES aP1_mz003stclies ;
      private string aP2_cmessages ;
      /// <summary>
      /// Shared by every branch: each branch overwrites it with its own fetched location before
      /// S111 configures it.
      /// </summary>
      private GeneXus.Utils.GxLocation AV22Location ;
      private GXBaseCollection<GeneXus.Utils.SdtMessages_Message> AV10Messages ;
      private GeneXus.Programs.webservices.SdtMZ0403STCLIES AV23MZ0403STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ0901STCLIES AV48MZ0901STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ0904STCLIES AV52MZ0904STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ0906STCLIES AV55MZ0906STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ2001STCLIES AV47MZ2001STCLIES ;
      private SdtMZ003STCLIES AV12mz003stclies ;
      private SdtsdtConfig AV27sdtConfig ;
      private SdtsdtSessao AV14sdtSessao ;
      private GeneXus.Programs.webservices.SdtMZ0401STCLIES AV20MZ0401STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ0404STCLIES AV44MZ0404STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ0905STCLIES AV53MZ0905STCLIES ;
      private GeneXus.Programs.webservices.SdtMZ040103 AV17MZ040103 ;
      private GeneXus.Programs.webservices.SdtMZ040403 AV45MZ040403 ;
      private GeneXus.Programs.webservices.SdtMZ090503 AV54MZ090503 ;
      private GeneXus.Programs.webservices.SdtMZ200103 AV46MZ200103 ;
   }

}
