/*
 * Declares the structured data types passed between the procedures: the login session, one
 * branch's web-service settings, a client record and the client list returned by the CLIELST
 * services. Each value sits in a gxTpr_ property, and string properties start as empty strings
 * rather than null. Numeric properties start at zero.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   [Serializable]
   public class SdtsdtSessao : GxUserType
   {
      public SdtsdtSessao( IGxContext context ) : base( context )
      {
      }

      public string gxTpr_Usuario { get; set; } = "";
      public string gxTpr_Password { get; set; } = "";
      public int gxTpr_Usuariocod { get; set; }
      public string gxTpr_Empresafilialcod { get; set; } = "";
   }

   [Serializable]
   public class SdtsdtConfig : GxUserType
   {
      public SdtsdtConfig( IGxContext context ) : base( context )
      {
      }

      public string gxTpr_Confighost { get; set; } = "";
      public string gxTpr_Configbaseu { get; set; } = "";
      public int gxTpr_Configtimeout { get; set; }
      public int gxTpr_Configport { get; set; }
      public int gxTpr_Configsecure { get; set; }
   }

   [Serializable]
   public class SdtsdtCliente : GxUserType
   {
      public SdtsdtCliente( IGxContext context ) : base( context )
      {
      }

      public string gxTpr_Codcli { get; set; } = "";
      public string gxTpr_Loja { get; set; } = "";
      public string gxTpr_Nome { get; set; } = "";
      public string gxTpr_Cgccpf { get; set; } = "";
      public string gxTpr_Pessoa { get; set; } = "";
      public string gxTpr_Tipocli { get; set; } = "";
      public string gxTpr_Endereco { get; set; } = "";
      public string gxTpr_Numero { get; set; } = "";
      public string gxTpr_Complemento { get; set; } = "";
      public string gxTpr_Cidade { get; set; } = "";
      public string gxTpr_Uf { get; set; } = "";
      public string gxTpr_Cep { get; set; } = "";
      public string gxTpr_Localizacao { get; set; } = "";
      public string gxTpr_Ddd1 { get; set; } = "";
      public string gxTpr_Fone1 { get; set; } = "";
      public string gxTpr_Ddd2 { get; set; } = "";
      public string gxTpr_Fone2 { get; set; } = "";
      public string gxTpr_Email { get; set; } = "";
   }

   [Serializable]
   public class SdtMZ003STCLIE : SdtsdtCliente
   {
      public SdtMZ003STCLIE( IGxContext context ) : base( context )
      {
      }

      public string gxTpr_Cret { get; set; } = "";
      public string gxTpr_Cmessage { get; set; } = "";
   }

   [Serializable]
   public class SdtMZ003STCLIES : GxUserType
   {
      public SdtMZ003STCLIES( IGxContext context ) : base( context )
      {
         // The list is created here, so gxTpr_Aregs is not null unless it is set to null later. An
         // answer that lists no clients leaves it empty, which
         // PesquisaContatoReportsAnUnreachableErp expects.
         gxTpr_Aregs = new GXBaseCollection<SdtMZ003STCLIE>( context, "MZ003STCLIE", "" );
      }

      public string gxTpr_Cret { get; set; } = "";
      public GXBaseCollection<SdtMZ003STCLIE> gxTpr_Aregs { get; set; }
   }

   [Serializable]
   public class SdtsdtContatos_sdtContatosItem : GxUserType
   {
      public SdtsdtContatos_sdtContatosItem( IGxContext context ) : base( context )
      {
      }

   }

}
