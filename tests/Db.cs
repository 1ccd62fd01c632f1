using System;
using Npgsql;

namespace priverix.Tests
{
    /// <summary>
    /// Puts the rows that a test needs into the application's database.
    /// </summary>
    public static class Db
    {
        public static object Execute(string sql, params object[] values)
        {
            using var connection = new NpgsqlConnection("Host=127.0.0.1;Database=priverix;Username=priverix;Password=priverix");
            connection.Open();
            using var command = new NpgsqlCommand(sql, connection);
            foreach (object value in values)
                command.Parameters.Add(new NpgsqlParameter { Value = value });
            return command.ExecuteScalar();
        }

        public static void Reset()
        {
            Execute("delete from Aluno");
        }

        /// <summary>
        /// Leaves two students in the database: Ana Souza (born 05/03/2010, activity 1) and
        /// Bruno Lima (born 20/07/2011, activity 2), in that order.
        /// </summary>
        public static void AnaEBruno()
        {
            Reset();
            Aluno("2026000001", "11122233344", "Ana Souza", new DateTime(2010, 3, 5), 1);
            Aluno("2026000002", "55566677788", "Bruno Lima", new DateTime(2011, 7, 20), 2);
        }

        public static int Aluno(string matricula, string cpf, string nome, DateTime dataNasc, int idAtividade = 1)
        {
            return (int)Execute(
                "insert into Aluno (IdAtividade, IdEstado, Matricula, Cpf, Nome, Endereco, Cep, Telefone, Email, DataNasc) " +
                "values ($1, 25, $2, $3, $4, 'Rua das Flores, 10', '01001000', '1133334444', 'aluno@escola.br', $5) returning Id",
                idAtividade, matricula, cpf, nome, DateOnly.FromDateTime(dataNasc));
        }
    }
}
