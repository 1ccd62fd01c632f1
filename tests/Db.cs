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

        public static int Aluno(string matricula, string cpf, string nome, DateTime dataNasc, int idAtividade = 1)
        {
            return (int)Execute(
                "insert into Aluno (IdAtividade, IdEstado, Matricula, Cpf, Nome, Endereco, Cep, Telefone, Email, DataNasc) " +
                "values ($1, 25, $2, $3, $4, 'Rua das Flores, 10', '01001000', '1133334444', 'aluno@escola.br', $5) returning Id",
                idAtividade, matricula, cpf, nome, DateOnly.FromDateTime(dataNasc));
        }
    }
}
