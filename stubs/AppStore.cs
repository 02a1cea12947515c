// Stand-in for the app store's in-app purchases: nothing can be paid here, so buying answers
// unpaid. Only a test's own call may set answersPaid.
using System;

public static class AppStore
{
    public static bool answersPaid;

    public static bool Buy(string product)
    {
        Console.WriteLine("[store] " + product + (answersPaid ? ": paid" : ": not paid"));
        return answersPaid;
    }
}
