/*
 * Writes audit rows through the shared context. Each row holds a table name, an object id, a
 * column name, old and new values as text, a user id and a timestamp. The two Adiciona overloads
 * save one row per call. Each per-entity method compares an old and a new instance of the same
 * record field by field and builds one row for each field that differs. It then passes the batch
 * to AdicionaLista, so all the rows are saved in one SaveChanges call. The user id is fixed when
 * the instance is built, so one Logger attributes every row it creates to that id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Utils
{
    /// <summary>
    /// Holds the context and the user id that every row built here uses; each write method calls
    /// SaveChanges on that context directly, so there is no separate flush step for callers to
    /// remember.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Public and settable, so the context can be replaced after construction; each write goes
        /// to whatever context is set at the time of the call.
        /// </summary>
        public TransportadoraContext _context { get; set; }

        /// <summary>
        /// Copied into each row built by this class at the moment the row is built; changing it
        /// later affects only rows built afterwards, and the Adiciona(Auditoria) overload never
        /// reads it.
        /// </summary>
        public int IdUsuarioAlteracao { get; set; }

        /// <summary>
        /// Stores both values without any check; a null context goes unnoticed until the first
        /// write, which then throws a NullReferenceException when it reads _context.Auditoria.
        /// </summary>
        public Logger(TransportadoraContext context, int idUsuarioAlteracao)
        {
            _context = context;
            IdUsuarioAlteracao = idUsuarioAlteracao;
        }

        /// <summary>
        /// Builds one row from loose values and saves it at once; the user id comes from the
        /// instance rather than from a parameter, and the timestamp is DateTime.Now, the local
        /// server time of this call.
        /// </summary>
        public void Adiciona(string tabela, int idObjeto, string coluna, string valorAntigo, string valorNovo)
        {
            Adiciona(new Auditoria()
            {
                Tabela = tabela,
                IdObjeto = idObjeto,
                Coluna = coluna,
                ValorAntigo = valorAntigo,
                ValorNovo = valorNovo,
                IdUsuarioAlteracao = IdUsuarioAlteracao,
                DataAlteracao = DateTime.Now
            });
        }

        /// <summary>
        /// Adds and saves the row exactly as given, with no user id or timestamp filled in, so a
        /// caller using this overload must set those fields itself; every call costs one
        /// SaveChanges.
        /// </summary>
        public void Adiciona(Auditoria auditoria)
        {
            _context.Auditoria.Add(auditoria);
            _context.SaveChanges();
        }

        /// <summary>
        /// Saves the whole batch in one SaveChanges call, so one diff method produces one save
        /// rather than one save per column.
        /// </summary>
        public void AdicionaLista(List<Auditoria> auditorias)
        {
            // An empty list still reaches SaveChanges here; the diff methods avoid that by
            // checking Count before calling.
            _context.Auditoria.AddRange(auditorias);
            _context.SaveChanges();
        }

        /// <summary>
        /// Compares two snapshots of one Pessoa across five fields in a fixed order. If Nome
        /// changes from "A" to "B" and Codigo also changes, two rows are saved together, Nome
        /// first, both with the same timestamp. A null argument throws on the first property read.
        /// </summary>
        public void AdicionaPessoa(Pessoa pessoaAntiga, Pessoa pessoaNova)
        {
            // Pairs with different ids are ignored without an error and nothing is written, so a
            // caller that passes the wrong pair gets no signal.
            if (pessoaAntiga.IdPessoa != pessoaNova.IdPessoa)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "Pessoa";
            // Read once, so every row from this comparison shares the same DataAlteracao and the
            // rows can be grouped as one edit.
            var agora = DateTime.Now;

            // String != compares values ordinally and case-sensitively: "abc" against "ABC" is
            // logged, and null against "" also counts as a change.
            if (pessoaAntiga.Nome != pessoaNova.Nome)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = pessoaNova.IdPessoa,
                    Coluna = "Nome",
                    ValorAntigo = pessoaAntiga.Nome,
                    ValorNovo = pessoaNova.Nome,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (pessoaAntiga.Apelido != pessoaNova.Apelido)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = pessoaNova.IdPessoa,
                    Coluna = "Apelido",
                    ValorAntigo = pessoaAntiga.Apelido,
                    ValorNovo = pessoaNova.Apelido,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (pessoaAntiga.Codigo != pessoaNova.Codigo)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = pessoaNova.IdPessoa,
                    Coluna = "Codigo",
                    ValorAntigo = pessoaAntiga.Codigo,
                    ValorNovo = pessoaNova.Codigo,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // The values are compared in their own type first and only turned into text for
            // storage, so whether a row is written depends on the values themselves, not on how
            // their text looks.
            if (pessoaAntiga.DataOrigem != pessoaNova.DataOrigem)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = pessoaNova.IdPessoa,
                    Coluna = "DataOrigem",
                    ValorAntigo = pessoaAntiga.DataOrigem.ToString(),
                    ValorNovo = pessoaNova.DataOrigem.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (pessoaAntiga.DataExclusao != pessoaNova.DataExclusao)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = pessoaNova.IdPessoa,
                    Coluna = "DataExclusao",
                    ValorAntigo = pessoaAntiga.DataExclusao.ToString(),
                    ValorNovo = pessoaNova.DataExclusao.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            // When nothing differs the method makes no SaveChanges call at all, so an unchanged
            // record leaves the audit table untouched.
            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }

        /// <summary>
        /// Same pattern as AdicionaPessoa for a Documento, but only Codigo and DataExclusao are
        /// compared; a change to any field not checked here leaves no audit row.
        /// </summary>
        public void AdicionaDocumento(Documento docAntigo, Documento docNovo)
        {
            if (docAntigo.IdDocumento != docNovo.IdDocumento)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "Documento";
            // Shared timestamp for both possible rows of this call.
            var agora = DateTime.Now;

            if (docAntigo.Codigo != docNovo.Codigo)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = docNovo.IdDocumento,
                    Coluna = "Codigo",
                    ValorAntigo = docAntigo.Codigo,
                    ValorNovo = docNovo.Codigo,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (docAntigo.DataExclusao != docNovo.DataExclusao)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = docNovo.IdDocumento,
                    Coluna = "DataExclusao",
                    ValorAntigo = docAntigo.DataExclusao.ToString(),
                    ValorNovo = docNovo.DataExclusao.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }

        /// <summary>
        /// Checks ten fields of a Veiculo in a fixed order, and the rows keep that order in the
        /// list given to AdicionaLista. If Placa and Ano both change, two rows result, Placa before
        /// Ano, with one shared timestamp.
        /// </summary>
        public void AdicionaVeiculo(Veiculo veiculoAntigo, Veiculo veiculoNovo)
        {
            if (veiculoAntigo.IdVeiculo != veiculoNovo.IdVeiculo)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "Veiculo";
            var agora = DateTime.Now;

            // The type id is logged under Coluna "TipoVeiculo", not under the property name, with
            // the numeric id stored as text; an id of 3 becomes "3".
            if (veiculoAntigo.IdTipoVeiculo != veiculoNovo.IdTipoVeiculo)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "TipoVeiculo",
                    ValorAntigo = veiculoAntigo.IdTipoVeiculo.ToString(),
                    ValorNovo = veiculoNovo.IdTipoVeiculo.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Plate text is compared exactly, so a case-only or spacing-only edit is recorded as a
            // change.
            if (veiculoAntigo.Placa != veiculoNovo.Placa)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Placa",
                    ValorAntigo = veiculoAntigo.Placa,
                    ValorNovo = veiculoNovo.Placa,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (veiculoAntigo.Renavam != veiculoNovo.Renavam)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Renavam",
                    ValorAntigo = veiculoAntigo.Renavam,
                    ValorNovo = veiculoNovo.Renavam,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (veiculoAntigo.Modelo != veiculoNovo.Modelo)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Modelo",
                    ValorAntigo = veiculoAntigo.Modelo,
                    ValorNovo = veiculoNovo.Modelo,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Ano goes into the text columns directly, with no ToString call, unlike Tara and
            // Cubagem below.
            if (veiculoAntigo.Ano != veiculoNovo.Ano)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Ano",
                    ValorAntigo = veiculoAntigo.Ano,
                    ValorNovo = veiculoNovo.Ano,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Tara is compared as its own value before the conversion to text, so a row appears
            // only when the value itself changes.
            if (veiculoAntigo.Tara != veiculoNovo.Tara)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Tara",
                    ValorAntigo = veiculoAntigo.Tara.ToString(),
                    ValorNovo = veiculoNovo.Tara.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (veiculoAntigo.Cubagem != veiculoNovo.Cubagem)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Cubagem",
                    ValorAntigo = veiculoAntigo.Cubagem.ToString(),
                    ValorNovo = veiculoNovo.Cubagem.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Fechado and Refrigerado follow the same rule of comparing first and converting to
            // text afterwards.
            if (veiculoAntigo.Fechado != veiculoNovo.Fechado)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Fechado",
                    ValorAntigo = veiculoAntigo.Fechado.ToString(),
                    ValorNovo = veiculoNovo.Fechado.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (veiculoAntigo.Refrigerado != veiculoNovo.Refrigerado)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "Refrigerado",
                    ValorAntigo = veiculoAntigo.Refrigerado.ToString(),
                    ValorNovo = veiculoNovo.Refrigerado.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // The last check for Veiculo; a change that affects only fields not listed in this
            // method produces an empty list and so no save.
            if (veiculoAntigo.DataExclusao != veiculoNovo.DataExclusao)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = veiculoNovo.IdVeiculo,
                    Coluna = "DataExclusao",
                    ValorAntigo = veiculoAntigo.DataExclusao.ToString(),
                    ValorNovo = veiculoNovo.DataExclusao.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }

        /// <summary>
        /// Audits nine address fields. Numero is the only one passed through ToString; the other
        /// eight are copied into the text columns as they are.
        /// </summary>
        public void AdicionaEndereco(Endereco enderecoAntigo, Endereco enderecoNovo)
        {
            if (enderecoAntigo.IdEndereco != enderecoNovo.IdEndereco)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "Endereco";
            var agora = DateTime.Now;

            if (enderecoAntigo.Logradouro != enderecoNovo.Logradouro)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Logradouro",
                    ValorAntigo = enderecoAntigo.Logradouro,
                    ValorNovo = enderecoNovo.Logradouro,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Cep is compared as text, so a change in formatting alone, such as adding or removing
            // a hyphen, is logged even if the digits stay the same.
            if (enderecoAntigo.Cep != enderecoNovo.Cep)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Cep",
                    ValorAntigo = enderecoAntigo.Cep,
                    ValorNovo = enderecoNovo.Cep,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Numero is compared in its own type, so the row depends on a change in value; its
            // text form is made only for storage.
            if (enderecoAntigo.Numero != enderecoNovo.Numero)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Numero",
                    ValorAntigo = enderecoAntigo.Numero.ToString(),
                    ValorNovo = enderecoNovo.Numero.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Complemento != enderecoNovo.Complemento)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Complemento",
                    ValorAntigo = enderecoAntigo.Complemento,
                    ValorNovo = enderecoNovo.Complemento,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Referencia != enderecoNovo.Referencia)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Referencia",
                    ValorAntigo = enderecoAntigo.Referencia,
                    ValorNovo = enderecoNovo.Referencia,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Bairro != enderecoNovo.Bairro)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Bairro",
                    ValorAntigo = enderecoAntigo.Bairro,
                    ValorNovo = enderecoNovo.Bairro,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Cidade != enderecoNovo.Cidade)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Cidade",
                    ValorAntigo = enderecoAntigo.Cidade,
                    ValorNovo = enderecoNovo.Cidade,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Uf != enderecoNovo.Uf)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Uf",
                    ValorAntigo = enderecoAntigo.Uf,
                    ValorNovo = enderecoNovo.Uf,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (enderecoAntigo.Pais != enderecoNovo.Pais)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = enderecoNovo.IdEndereco,
                    Coluna = "Pais",
                    ValorAntigo = enderecoAntigo.Pais,
                    ValorNovo = enderecoNovo.Pais,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            // Rows for all changed address fields are saved in a single call, or none at all if
            // nothing changed.
            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }

        /// <summary>
        /// Contato audit, with four fields checked. The column names here do not all match the
        /// property names: Contato1 is logged as "Contato" and IdTipoContato as "TipoContato", so
        /// queries on the audit table must use the logged names.
        /// </summary>
        public void AdicionaContato(Contato contatoAntigo, Contato contatoNovo)
        {
            if (contatoAntigo.IdContato != contatoNovo.IdContato)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "Contato";
            var agora = DateTime.Now;

            // The type id is stored as text, in the same way as the other id fields in this class.
            if (contatoAntigo.IdTipoContato != contatoNovo.IdTipoContato)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = contatoNovo.IdContato,
                    Coluna = "TipoContato",
                    ValorAntigo = contatoAntigo.IdTipoContato.ToString(),
                    ValorNovo = contatoNovo.IdTipoContato.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            // Recorded under "Contato", without the trailing 1 of the property name.
            if (contatoAntigo.Contato1 != contatoNovo.Contato1)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = contatoNovo.IdContato,
                    Coluna = "Contato",
                    ValorAntigo = contatoAntigo.Contato1,
                    ValorNovo = contatoNovo.Contato1,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (contatoAntigo.Nome != contatoNovo.Nome)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = contatoNovo.IdContato,
                    Coluna = "Nome",
                    ValorAntigo = contatoAntigo.Nome,
                    ValorNovo = contatoNovo.Nome,
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (contatoAntigo.DataExclusao != contatoNovo.DataExclusao)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = contatoNovo.IdContato,
                    Coluna = "DataExclusao",
                    ValorAntigo = contatoAntigo.DataExclusao.ToString(),
                    ValorNovo = contatoNovo.DataExclusao.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }

        /// <summary>
        /// Audits only the three id fields of an AgendamentoEntrada, each under a column name
        /// without the Id prefix. If IdVeiculo goes from 7 to 9, the row has Coluna "Veiculo",
        /// ValorAntigo "7" and ValorNovo "9".
        /// </summary>
        public void AdicionaAgendamentoEntrada(AgendamentoEntrada agendamentoAntigo, AgendamentoEntrada agendamentoNovo)
        {
            if (agendamentoAntigo.IdAgendamentoEntrada != agendamentoNovo.IdAgendamentoEntrada)
                return;

            List<Auditoria> auditorias = new List<Auditoria>();
            string tabela = "AgendamentoEntrada";
            var agora = DateTime.Now;

            // Logged as "PessoaEmpresa"; the old and new ids are stored as text.
            if (agendamentoAntigo.IdPessoaEmpresa != agendamentoNovo.IdPessoaEmpresa)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = agendamentoNovo.IdAgendamentoEntrada,
                    Coluna = "PessoaEmpresa",
                    ValorAntigo = agendamentoAntigo.IdPessoaEmpresa.ToString(),
                    ValorNovo = agendamentoNovo.IdPessoaEmpresa.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (agendamentoAntigo.IdPessoaMotorista != agendamentoNovo.IdPessoaMotorista)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = agendamentoNovo.IdAgendamentoEntrada,
                    Coluna = "PessoaMotorista",
                    ValorAntigo = agendamentoAntigo.IdPessoaMotorista.ToString(),
                    ValorNovo = agendamentoNovo.IdPessoaMotorista.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }
            if (agendamentoAntigo.IdVeiculo != agendamentoNovo.IdVeiculo)
            {
                auditorias.Add(new Auditoria()
                {
                    Tabela = tabela,
                    IdObjeto = agendamentoNovo.IdAgendamentoEntrada,
                    Coluna = "Veiculo",
                    ValorAntigo = agendamentoAntigo.IdVeiculo.ToString(),
                    ValorNovo = agendamentoNovo.IdVeiculo.ToString(),
                    IdUsuarioAlteracao = IdUsuarioAlteracao,
                    DataAlteracao = agora
                });
            }

            // One save for up to three rows, and none when the ids are all unchanged.
            if (auditorias.Count > 0)
            {
                AdicionaLista(auditorias);
            }
        }
    }
}
