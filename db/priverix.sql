-- The priverix database on PostgreSQL, made from nothing. The pages' SQL was written for SQL
-- Server: the operator + on text and month(date) let PostgreSQL run it as it is.

create operator + (leftarg = text, rightarg = text, function = textcat);

create function month(date) returns int as $$
    select cast(extract(month from $1) as int)
$$ language sql immutable;

create table Estado (
    Id serial primary key,
    Sigla varchar(2) not null unique,
    Nome varchar(50) not null
);

insert into Estado (Sigla, Nome) values
    ('AC', 'Acre'), ('AL', 'Alagoas'), ('AP', 'Amapá'), ('AM', 'Amazonas'), ('BA', 'Bahia'),
    ('CE', 'Ceará'), ('DF', 'Distrito Federal'), ('ES', 'Espírito Santo'), ('GO', 'Goiás'),
    ('MA', 'Maranhão'), ('MT', 'Mato Grosso'), ('MS', 'Mato Grosso do Sul'), ('MG', 'Minas Gerais'),
    ('PA', 'Pará'), ('PB', 'Paraíba'), ('PR', 'Paraná'), ('PE', 'Pernambuco'), ('PI', 'Piauí'),
    ('RJ', 'Rio de Janeiro'), ('RN', 'Rio Grande do Norte'), ('RS', 'Rio Grande do Sul'),
    ('RO', 'Rondônia'), ('RR', 'Roraima'), ('SC', 'Santa Catarina'), ('SP', 'São Paulo'),
    ('SE', 'Sergipe'), ('TO', 'Tocantins');

create table Atividade (
    Id serial primary key,
    Nome varchar(50) not null unique
);

insert into Atividade (Nome) values
    ('Futebol'), ('Natação'), ('Judô'), ('Ballet'), ('Xadrez');

create table Aluno (
    Id serial primary key,
    IdAtividade int not null references Atividade (Id),
    IdEstado int not null references Estado (Id),
    Matricula varchar(20) not null unique,
    Cpf varchar(14) not null unique,
    Nome varchar(100) not null,
    Endereco varchar(200) not null,
    Cep varchar(9) not null,
    Telefone varchar(20) not null,
    Email varchar(100),
    DataNasc date not null
);

create view ViewAluno as
select Aluno.*, Atividade.Nome as NomeAtividade
from Aluno
join Atividade on Atividade.Id = Aluno.IdAtividade;

-- A student's monthly fees; DataPagamento stays empty while a fee is unpaid.
create table Mensalidade (
    Id serial primary key,
    IdAluno int not null references Aluno (Id) on delete cascade,
    Vencimento date not null,
    Valor numeric(10, 2) not null,
    DataPagamento date
);

-- Each student with fees past due and unpaid, their number and the sum owed.
create view ViewAlunoDevedor as
select Aluno.Id, Aluno.Matricula, Aluno.Nome, Aluno.Cpf, Aluno.Telefone,
    count(*) as Mensalidades, sum(Mensalidade.Valor) as ValorDevido
from Aluno
join Mensalidade on Mensalidade.IdAluno = Aluno.Id
where Mensalidade.DataPagamento is null and Mensalidade.Vencimento < current_date
group by Aluno.Id, Aluno.Matricula, Aluno.Nome, Aluno.Cpf, Aluno.Telefone;

-- Deletes a student: "RETURN_VALUE" is -10 when no student has that id, else 0.
create function AlunoExcluir(id int, out "RETURN_VALUE" int) as $$
begin
    delete from Aluno where Aluno.Id = AlunoExcluir.id;
    "RETURN_VALUE" := case when found then 0 else -10 end;
end
$$ language plpgsql;

-- The checks that AlunoInserir and AlunoAlterar share: 10 when the activity does not exist, 20
-- when the state does not, 30 when a student other than id has the matricula, 40 when one has the
-- CPF, else 0.
create function AlunoVerificar(id int, idAtividade int, idEstado int, matricula varchar, cpf varchar)
    returns int as $$
begin
    if not exists (select 1 from Atividade where Atividade.Id = AlunoVerificar.idAtividade) then
        return 10;
    elsif not exists (select 1 from Estado where Estado.Id = AlunoVerificar.idEstado) then
        return 20;
    elsif exists (select 1 from Aluno where Aluno.Matricula = AlunoVerificar.matricula and Aluno.Id <> AlunoVerificar.id) then
        return 30;
    elsif exists (select 1 from Aluno where Aluno.Cpf = AlunoVerificar.cpf and Aluno.Id <> AlunoVerificar.id) then
        return 40;
    end if;
    return 0;
end
$$ language plpgsql;

-- Inserts a student and sets id to the new one; "RETURN_VALUE" is that of AlunoVerificar.
create function AlunoInserir(inout id int, idAtividade int, idEstado int, matricula varchar, cpf varchar,
    nome varchar, endereco varchar, cep varchar, telefone varchar, email varchar, dataNasc date,
    out "RETURN_VALUE" int) as $$
begin
    "RETURN_VALUE" := AlunoVerificar(0, idAtividade, idEstado, matricula, cpf);
    if "RETURN_VALUE" = 0 then
        insert into Aluno (IdAtividade, IdEstado, Matricula, Cpf, Nome, Endereco, Cep, Telefone, Email, DataNasc)
        values (AlunoInserir.idAtividade, AlunoInserir.idEstado, AlunoInserir.matricula, AlunoInserir.cpf,
            AlunoInserir.nome, AlunoInserir.endereco, AlunoInserir.cep, AlunoInserir.telefone,
            AlunoInserir.email, AlunoInserir.dataNasc)
        returning Aluno.Id into id;
    end if;
end
$$ language plpgsql;

-- Alters a student; "RETURN_VALUE" is that of AlunoVerificar.
create function AlunoAlterar(id int, idAtividade int, idEstado int, matricula varchar, cpf varchar,
    nome varchar, endereco varchar, cep varchar, telefone varchar, email varchar, dataNasc date,
    out "RETURN_VALUE" int) as $$
begin
    "RETURN_VALUE" := AlunoVerificar(id, idAtividade, idEstado, matricula, cpf);
    if "RETURN_VALUE" = 0 then
        update Aluno set IdAtividade = AlunoAlterar.idAtividade, IdEstado = AlunoAlterar.idEstado,
            Matricula = AlunoAlterar.matricula, Cpf = AlunoAlterar.cpf, Nome = AlunoAlterar.nome,
            Endereco = AlunoAlterar.endereco, Cep = AlunoAlterar.cep, Telefone = AlunoAlterar.telefone,
            Email = AlunoAlterar.email, DataNasc = AlunoAlterar.dataNasc
        where Aluno.Id = AlunoAlterar.id;
    end if;
end
$$ language plpgsql;
