/*
 * Collects the settings in force for one care admission on a given date by layering three sources:
 * the admission record, then its review, then a dated personal fee record. Each later source
 * overrides the fee fields it holds, while UgyfelID and EtkezestIsKer come only from the
 * admission. If the admission is not found, VoltHiba and ErrorMsg are set and every other property
 * keeps its default.
 */
using System;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsEllatasKiertekeles
    {
        SqlConnection con;
        int HSNYFelvID;
        DateTime EllatDate;
        ClsHSNYFelvetel myFelvetel;
        ClsHSNYEllatasFelulvizsgalat myFelvizsg;
        ClsHSNYSzemTerDij myTerDij;
        public int UgyfelID { get; private set; }
        public int FizetDijatID { get; private set; }
        public decimal Income { get; private set; }
        public decimal SzemTerDij { get; private set; }
        public bool IngyenHSNY { get; private set; }
        public bool FulltFizet { get; private set; }
        public bool EtkezestIsKer { get; private set; }
        public bool VoltHiba { get; private set; }
        public string ErrorMsg { get; private set; }
        public ClsEllatasKiertekeles(int _HSNYFelvID, DateTime _EllatDate,SqlConnection _con)
        {
            HSNYFelvID = _HSNYFelvID;
            EllatDate = _EllatDate;
            con = _con;
            VoltHiba = false;
            myFelvetel = new ClsHSNYFelvetel(HSNYFelvID, EllatDate, con);
            if(!myFelvetel.Talalt)
            {
                VoltHiba = true;
                ErrorMsg = "Nem találom az ellátást";
                return;
            }
            myFelvizsg = new ClsHSNYEllatasFelulvizsgalat(HSNYFelvID, EllatDate, con);
            myTerDij = new ClsHSNYSzemTerDij(HSNYFelvID, EllatDate, con, false);
            UgyfelID = myFelvetel.UgyfelID;
            FizetDijatID = myFelvetel.FizetDijatID;
            Income = myFelvetel.Income;
            SzemTerDij = myFelvetel.SzemTerDij;
            IngyenHSNY = myFelvetel.IngyenHSNY;
            FulltFizet = myFelvetel.FulltFizet;
            EtkezestIsKer = myFelvetel.EtkezestIsKer;
            if (myFelvizsg.Talalt)
            {
                // The review's payer replaces the admission's only when it is an ID above 0.
                // Income and the fee fields are taken from the review unconditionally.
                if (myFelvizsg.FizetDijatID > 0) FizetDijatID = myFelvizsg.FizetDijatID;
                Income = myFelvizsg.Income;
                SzemTerDij = myFelvizsg.SzemTerDij;
                IngyenHSNY = myFelvizsg.IngyenHSNY;
                FulltFizet = myFelvizsg.FulltFizet;
            }
            // The fee record wins only when it started later than the review. For example, a
            // review followed by a later fee change gives the fee change's amount and flags.
            if(myTerDij.Talalt && myFelvizsg.valtkezd < myTerDij.valtkezd)
            {
                SzemTerDij = myTerDij.SzemTerDij;
                IngyenHSNY = myTerDij.IngyenHSNY;
                FulltFizet = myTerDij.FulltFizet;
            }
        }

    }
}
