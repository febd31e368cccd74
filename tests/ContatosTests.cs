/*
 * Runs the contact lookup end to end against a local ERP server and a fresh SQLite file. The
 * constructor deletes the database, recreates the schema, points the Config rows at a free port,
 * adds three test branches and starts the server on that port. xUnit builds a new instance for
 * each test, so each test starts from this state, and Dispose stops the server. Login builds a
 * context whose session holds a chosen branch and user code 7. Query runs one scalar statement and
 * opens and closes the connection around it, and FreePort asks the system for an unused loopback
 * port.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Erp;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;
using Microsoft.Data.Sqlite;
using Xunit;

public class ContatosTests : IDisposable
{
   private HttpListener erp ;

   public ContatosTests( )
   {
      // Clearing the pools closes connections that an earlier test left pooled, which could
      // otherwise keep the database file open when it is deleted.
      SqliteConnection.ClearAllPools( );
      GxContext context = Login( "04.01" );
      File.Delete( context.DataStore.DataSource );
      int port = FreePort( );
      // The UPDATE moves every seeded branch onto the server's port. 30.01 reaches the server
      // normally. 30.02 gets a second free port where nothing listens. 30.03 sets ConfigSecure to
      // 1, so it makes an https request to a server that only speaks plain http.
      Query( context, File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "schema.sql" ) ) + "UPDATE Config SET ConfigPort = @port; INSERT INTO Config VALUES ('30.01', 'localhost', 'erp', 10, @port, 0), ('30.02', 'localhost', 'erp', 10, @closed, 0), ('30.03', 'localhost', 'erp', 10, @port, 1);", ("@port", port), ("@closed", FreePort( )) );
      erp = ErpServer.Start( port );
   }

   public void Dispose( )
   {
      erp.Stop( );
   }

   [Fact]
   public void ContatoGetSavesTheClientFound( )
   {
      GxContext context = Login( "04.01" );
      new contatoget( context ).execute( "11222333000181", out string contatosCod, out GXBaseCollection<SdtMessages_Message> messages );
      // The saved row must also carry UsuarioCod 7, the user code that Login puts in the session.
      Assert.Equal( "000101", contatosCod );
      Assert.Empty( messages );
      Assert.Equal( "01|Padaria Sol Nascente Ltda|11222333000181|Campinas|19 32321000|7", Query( context, "SELECT Loja || '|' || Nome || '|' || CgcCpf || '|' || Cidade || '|' || Ddd1 || ' ' || Fone1 || '|' || UsuarioCod FROM Contatos WHERE ContatosCod = @cod", ("@cod", "000101") ) );
   }

   [Fact]
   public void ContatoGetReportsAClientNotFound( )
   {
      GxContext context = Login( "04.01" );
      new contatoget( context ).execute( "99999999000191", out string contatosCod, out GXBaseCollection<SdtMessages_Message> messages );
      Assert.Equal( "", contatosCod );
      // A CNPJ without a client gives an empty code, exactly one message with id ws and type 1,
      // and no saved row.
      Assert.Equal( "ws|1|Cliente não encontrado.", string.Join( ";", messages.Select( m => m.gxTpr_Id + "|" + m.gxTpr_Type + "|" + m.gxTpr_Description ) ) );
      // SQLite returns COUNT(*) as a long, hence 0L; a boxed int 0 would not be equal to it.
      Assert.Equal( 0L, Query( context, "SELECT COUNT(*) FROM Contatos" ) );
   }

   [Fact]
   public void ContatoGetExecuteSubmitSavesTheContactInTheBackground( )
   {
      GxContext context = Login( "09.05" );
      // The save may finish after executeSubmit returns, so the loop polls up to 100 times at 100
      // ms, about ten seconds, until a row appears.
      new contatoget( context ).executeSubmit( "77888999000181", out string contatosCod, out GXBaseCollection<SdtMessages_Message> messages );
      for ( int i = 0 ; i < 100 && Query( context, "SELECT COUNT(*) FROM Contatos" ).Equals( 0L ) ; i++ )
      {
         Thread.Sleep( 100 );
      }
      // If no row ever appears, Query returns null and this assertion fails.
      Assert.Equal( "Papelaria Letra Viva Ltda", Query( context, "SELECT Nome FROM Contatos WHERE ContatosCod = @cod", ("@cod", "090501") ) );
   }

   [Fact]
   public void PesquisaContatoReachesTheServiceOfEachBranch( )
   {
      // Each case holds a branch, a CNPJ or CPF, and the expected client code. 30.01 expects the
      // same client as 09.04: CPF 12345678909 with code 090401.
      string[][] cases = {
         new[] { "04.01", "11222333000181", "000101" }, new[] { "04.03", "33444555000181", "000301" },
         new[] { "04.04", "44555666000181", "000401" }, new[] { "20.01", "55666777000181", "200101" },
         new[] { "09.01", "66777888000181", "090101" }, new[] { "09.04", "12345678909", "090401" },
         new[] { "09.05", "77888999000181", "090501" }, new[] { "09.06", "88999000000198", "090601" },
         new[] { "30.01", "12345678909", "090401" } };
      foreach ( string[] c in cases )
      {
         string cnpj = c[1];
         new pesquisacontato( Login( c[0] ) ).execute( ref cnpj, out SdtMZ003STCLIES clies, out string cmessages );
         // The branch appears on both sides, so a failing case names its branch. The expected text
         // ends in a space, so cmessages must be empty, and Item(1) is the first client because
         // the index starts at 1.
         Assert.Equal( c[0] + " [T] " + c[2] + " ", c[0] + " " + clies.gxTpr_Cret + " " + clies.gxTpr_Aregs.Item( 1 ).gxTpr_Codcli + " " + cmessages );
      }
   }

   [Theory]
   [InlineData( "30.02", "refused" )]
   [InlineData( "30.03", "SSL" )]
   public void PesquisaContatoReportsAnUnreachableErp( string branch , string error )
   {
      string cnpj = "11222333000181";
      new pesquisacontato( Login( branch ) ).execute( ref cnpj, out SdtMZ003STCLIES clies, out string cmessages );
      // When the ERP cannot be reached, cmessages holds the messages as a JSON array. The first
      // one must have Id ws and Type 1, and its description must contain "refused" for 30.02's
      // closed port or "SSL" for 30.03's https call.
      JsonNode message = JsonNode.Parse( cmessages )[0];
      Assert.Equal( "ws 1", message["Id"] + " " + message["Type"] );
      Assert.Contains( error, message["Description"].ToString( ) );
      Assert.Empty( clies.gxTpr_Aregs );
   }

   [Fact]
   public void GravaContatoUpdatesASavedContact( )
   {
      GxContext context = Login( "04.01" );
      SdtsdtCliente cliente = new SdtsdtCliente( context ) { gxTpr_Codcli = "000900", gxTpr_Nome = "Antigo" };
      // Two saves under code 000900, first by user 7 and then by user 8, must leave a single row
      // holding the second name and user: 1|Novo|8.
      new gravacontato( context ).execute( "000900", cliente, 7 );
      cliente.gxTpr_Nome = "Novo";
      new gravacontato( context ).execute( "000900", cliente, 8 );
      Assert.Equal( "1|Novo|8", Query( context, "SELECT COUNT(*) || '|' || Nome || '|' || UsuarioCod FROM Contatos" ) );
   }

   private static GxContext Login( string branch )
   {
      GxContext context = new GxContext( );
      DataStoreUtil.LoadDataStores( context );
      context.GetSession( ).Set( "Sessao", new SdtsdtSessao( context ) { gxTpr_Empresafilialcod = branch, gxTpr_Usuario = "ana", gxTpr_Password = "s3", gxTpr_Usuariocod = 7 }.ToJSonString( false ) );
      return context;
   }

   private static object Query( GxContext context , string sql , params (string name, object value)[] parms )
   {
      context.DataStore.Open( );
      SqliteCommand command = new SqliteCommand( sql, context.DataStore );
      foreach ( (string name, object value) parm in parms )
      {
         command.Parameters.AddWithValue( parm.name, parm.value );
      }
      // ExecuteScalar gives the first column of the first row, or null when the statement returns
      // no rows.
      object result = command.ExecuteScalar( );
      context.DataStore.Close( );
      return result;
   }

   private static int FreePort( )
   {
      // Port 0 lets the system choose a free port. The listener stops right away, so the port is
      // only free, not reserved, when the caller uses it.
      TcpListener listener = new TcpListener( IPAddress.Loopback, 0 );
      listener.Start( );
      int port = ( (IPEndPoint)listener.LocalEndpoint ).Port;
      listener.Stop( );
      return port;
   }
}
