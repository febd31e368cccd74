CREATE TABLE Config (
   EmpresaFilialCod TEXT NOT NULL PRIMARY KEY,
   ConfigHost TEXT NOT NULL,
   ConfigBaseU TEXT NOT NULL,
   ConfigTimeout INTEGER NOT NULL,
   ConfigPort INTEGER NOT NULL,
   ConfigSecure INTEGER NOT NULL
);
CREATE TABLE Contatos (
   ContatosCod TEXT NOT NULL PRIMARY KEY,
   Loja TEXT NOT NULL, Nome TEXT NOT NULL, CgcCpf TEXT NOT NULL, Pessoa TEXT NOT NULL, TipoCli TEXT NOT NULL,
   Endereco TEXT NOT NULL, Numero TEXT NOT NULL, Complemento TEXT NOT NULL, Cidade TEXT NOT NULL, Uf TEXT NOT NULL,
   Cep TEXT NOT NULL, Localizacao TEXT NOT NULL, Ddd1 TEXT NOT NULL, Fone1 TEXT NOT NULL, Ddd2 TEXT NOT NULL,
   Fone2 TEXT NOT NULL, Email TEXT NOT NULL,
   UsuarioCod INTEGER NOT NULL
);
INSERT INTO Config VALUES
   ('04.01', 'localhost', 'erp', 10, 8081, 0), ('04.03', 'localhost', 'erp', 10, 8081, 0),
   ('04.04', 'localhost', 'erp', 10, 8081, 0), ('20.01', 'localhost', 'erp', 10, 8081, 0),
   ('09.01', 'localhost', 'erp', 10, 8081, 0), ('09.04', 'localhost', 'erp', 10, 8081, 0),
   ('09.05', 'localhost', 'erp', 10, 8081, 0), ('09.06', 'localhost', 'erp', 10, 8081, 0);
