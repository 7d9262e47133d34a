/*
 * Join entity placing a person in a conversation; DataInicio is required, DataFim stays null until
 * set.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class ConversaPessoa
{
    public int IdConversa { get; set; }

    public int IdPessoa { get; set; }

    public DateTime DataInicio { get; set; }

    public DateTime? DataFim { get; set; }

    public virtual Conversa IdConversaNavigation { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }
}
