using UnityEngine;
using TMPro;

// F: Data Base Manager -> Gestor inicial.
public static class DbManager
{
    // Atributos da Db que vamos buscar para o script DbManager
    public static string username;
    public static int nivel;
    public static int id;
    public static int xp;

    // F: LoggedIn
    // A: Booleano para verificar se ja fizemos login
    public static bool LoggedIn { get { return username != null; } }

    // F: Logout
    // A: Fazer Logout caso o booleano LoggedIn tenha efetuado login
    public static void Logout()
    {
        username = null;
    }

}
