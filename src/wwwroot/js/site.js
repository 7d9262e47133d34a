// Page messages (BaseController's MENSAGEM and MENSAGEM_ERRO) shown in #mensagem-pagina.
function ExibeMensagem(classe, titulo, mensagem) {
    var div = document.createElement("div");
    div.className = "mensagem " + classe;
    var t = document.createElement("strong");
    t.textContent = titulo ? titulo + " " : "";
    div.appendChild(t);
    div.appendChild(document.createTextNode(mensagem || ""));
    div.onclick = function () { div.remove(); };
    document.getElementById("mensagem-pagina").appendChild(div);
}

function ExibeMensagemSucesso(titulo, mensagem) { ExibeMensagem("sucesso", titulo, mensagem); }
function ExibeMensagemAlerta(titulo, mensagem) { ExibeMensagem("alerta", titulo, mensagem); }
function ExibeMensagemErro(titulo, mensagem) { ExibeMensagem("erro", titulo, mensagem); }
