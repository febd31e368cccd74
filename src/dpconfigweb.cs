/*
 * Reads one branch's connection settings from the Config table into an SdtsdtConfig: host, base
 * URL, timeout, port and secure flag. execute stores the branch code and creates an empty result.
 * It then calls initialize, which must run first: it builds pr_default and the one-element buffer
 * arrays that the cursor fills. executePrivate then runs the single cursor and copies the buffers
 * into the result. When no row matches, the result keeps its defaults, empty strings and zeros.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class dpconfigweb : GXProcedure
   {
      public dpconfigweb( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_EmpresaFilialCod ,
                           out SdtsdtConfig aP1_sdtConfig )
      {
         this.AV5EmpresaFilialCod = aP0_EmpresaFilialCod;
         this.AV6sdtConfig = new SdtsdtConfig(context) ;
         initialize();
         executePrivate();
         aP1_sdtConfig=this.AV6sdtConfig;
      }

      private void executePrivate( )
      {
         // Cursor 0 takes the branch code as its only parameter and reads the five columns of the
         // first row into the buffers, in SELECT order.
         pr_default.execute(0, new Object[] {AV5EmpresaFilialCod});
         // Status 101 means no row was found. Only the first matching row is copied, so any other
         // row for the same branch is not read.
         if ( pr_default.getStatus(0) != 101 )
         {
            AV6sdtConfig.gxTpr_Confighost = P00012_A2ConfigHost[0];
            AV6sdtConfig.gxTpr_Configbaseu = P00012_A3ConfigBaseU[0];
            AV6sdtConfig.gxTpr_Configtimeout = P00012_A4ConfigTimeout[0];
            AV6sdtConfig.gxTpr_Configport = P00012_A5ConfigPort[0];
            AV6sdtConfig.gxTpr_Configsecure = P00012_A6ConfigSecure[0];
         }
         pr_default.close(0);
      }

      public override void initialize( )
      {
         P00012_A2ConfigHost = new string[] {""} ;
         P00012_A3ConfigBaseU = new string[] {""} ;
         P00012_A4ConfigTimeout = new int[1] ;
         P00012_A5ConfigPort = new int[1] ;
         P00012_A6ConfigSecure = new int[1] ;
         // The order of the buffers must match the SELECT column order in dpconfigweb__default,
         // because columns are copied by position: host first, secure flag last.
         pr_default = new DataStoreProvider(context, new GeneXus.Programs.dpconfigweb__default(),
            new Object[][] {
                new Object[] {
               P00012_A2ConfigHost, P00012_A3ConfigBaseU, P00012_A4ConfigTimeout, P00012_A5ConfigPort, P00012_A6ConfigSecure
               }
            }
         );
      }

      private string AV5EmpresaFilialCod ;
      private SdtsdtConfig AV6sdtConfig ;
      private DataStoreProvider pr_default ;
      private string[] P00012_A2ConfigHost ;
      private string[] P00012_A3ConfigBaseU ;
      private int[] P00012_A4ConfigTimeout ;
      private int[] P00012_A5ConfigPort ;
      private int[] P00012_A6ConfigSecure ;
   }

   public class dpconfigweb__default : DataStoreHelperBase
   {
      public override string[] getCursors( )
      {
         return new string[] {
            "SELECT ConfigHost, ConfigBaseU, ConfigTimeout, ConfigPort, ConfigSecure FROM Config WHERE EmpresaFilialCod = @AV5EmpresaFilialCod"
         };
      }

   }

}
