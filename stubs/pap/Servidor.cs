// Stand-in for the game's web server: serves the eight pages the scripts call on http://localhost/pap/,
// keeps its players in memory and computes every reply from what it was sent. Not the real PHP pages or database.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Pap
{
    /// <summary>
    /// Answers form posts sent to the /pap/ prefix on local port 80. A background thread takes each
    /// request, reads its urlencoded body and picks the reply by the file name of the path, holding
    /// a lock on the player list while it does. Players live only in this object, so each Iniciar
    /// starts with none. Dispose closes the listener, which ends the loop.
    /// </summary>
    public class Jogador
    {
        public string nome;
        public string pass;
        public int id;
        public int nivel = 1;
        public int xp;
        public int[] certas = new int[5];
    }

    public class Servidor : IDisposable
    {
        readonly HttpListener ouvinte = new HttpListener();
        readonly List<Jogador> jogadores = new List<Jogador>();

        public static void Main()
        {
            using (Servidor servidor = Iniciar())
            {
                Console.WriteLine("Servidor do jogo (substituto) em http://localhost/pap/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static Servidor Iniciar()
        {
            Servidor servidor = new Servidor();
            servidor.ouvinte.Prefixes.Add("http://localhost:80/pap/");
            servidor.ouvinte.Start();
            new Thread(servidor.Ouvir) { IsBackground = true }.Start();
            return servidor;
        }

        public void Dispose()
        {
            ouvinte.Close();
        }

        void Ouvir()
        {
            while (ouvinte.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = ouvinte.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string corpo = new StreamReader(contexto.Request.InputStream).ReadToEnd();
                string resposta;
                lock (jogadores)
                {
                    resposta = Responder(Path.GetFileName(contexto.Request.Url.AbsolutePath), HttpUtility.ParseQueryString(corpo));
                }
                byte[] bytes = Encoding.UTF8.GetBytes(resposta);
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        // Success starts with '0'; an error with a non-zero digit, then its message and the page, tab-separated.
        string Responder(string pagina, NameValueCollection form)
        {
            Jogador jogador = jogadores.FirstOrDefault(j => j.nome == form["nome"]);
            if (pagina == "registro.php")
            {
                if (jogador != null)
                {
                    return "3\tNome já existe\t" + pagina;
                }
                jogadores.Add(new Jogador { nome = form["nome"], pass = form["pass"], id = jogadores.Count + 1 });
                return "0";
            }
            if (pagina == "nivel.php")
            {
                if (jogadores.Count < 7)
                {
                    return "7\tMenos de sete jogadores\t" + pagina;
                }
                return "0" + string.Concat(jogadores.OrderByDescending(j => j.nivel).Take(7).Select(j => "\t" + j.nome + "\t" + j.nivel));
            }
            if (jogador == null)
            {
                return "5\tJogador não existe\t" + pagina;
            }
            switch (pagina)
            {
                case "login.php":
                    if (jogador.pass != form["pass"])
                    {
                        return "6\tPalavra-passe errada\t" + pagina;
                    }
                    return "0\t" + jogador.nivel + "\t" + jogador.id + "\t" + jogador.xp;
                case "VerNivelXP.php":
                    return "0\t" + jogador.nivel + "\t" + jogador.xp;
                case "atualizarxp.php":
                    jogador.xp = int.Parse(form["xp"]);
                    return "0";
                case "subirnivel.php":
                    jogador.nivel = int.Parse(form["nivel"]);
                    return "0";
                case "completarnivel.php":
                    int nivel = Array.IndexOf(new[] { "Nivel1", "Nivel2", "Nivel3", "Nivel4", "Nivel5" }, form["lv"]);
                    if (nivel < 0)
                    {
                        return "8\tNível desconhecido\t" + pagina;
                    }
                    jogador.certas[nivel] = Math.Max(jogador.certas[nivel], int.Parse(form["certas"]));
                    return "0";
                case "somarniveis.php":
                    return "0\t" + string.Join("\t", jogador.certas);
                default:
                    return "4\tPágina desconhecida\t" + pagina;
            }
        }
    }
}
