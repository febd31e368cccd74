// Does the host's part for contatoget: the login's session (branch user password usercode), then contatoget on a CPF/CNPJ.
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;

GxContext context = new GxContext( );
DataStoreUtil.LoadDataStores( context );
// Only a database file that does not exist yet gets the schema. Opening the connection creates the
// SQLite file, so later runs keep its data.
if ( ! File.Exists( context.DataStore.DataSource ) )
{
   context.DataStore.Open( );
   new Microsoft.Data.Sqlite.SqliteCommand( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "schema.sql" ) ), context.DataStore ).ExecuteNonQuery( );
}
SdtsdtSessao sessao = new SdtsdtSessao( context ) { gxTpr_Empresafilialcod = args[0], gxTpr_Usuario = args[1], gxTpr_Password = args[2], gxTpr_Usuariocod = int.Parse( args[3] ) };
// The session is stored as JSON under the key Sessao, which getsessaoweb reads back.
context.GetSession( ).Set( "Sessao", sessao.ToJSonString( false ) );
new contatoget( context ).execute( args[4], out string contatosCod, out GXBaseCollection<SdtMessages_Message> messages );
Console.WriteLine( "contatosCod: " + contatosCod );
foreach ( SdtMessages_Message message in messages )
{
   Console.WriteLine( message.gxTpr_Id + " (" + message.gxTpr_Type + "): " + message.gxTpr_Description );
}
