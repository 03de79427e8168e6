/*
 * Creates and deletes local Windows user accounts on this machine through the WinNT directory
 * provider. CreateWinUser never throws: it returns "success", "User already exists!", or the
 * message of whichever exception occurred, and callers compare that text. DeleteUser returns true
 * only when the account was found and removed; every error becomes false.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;

class SecurityHelper
{
   public static string CreateWinUser(string username,string password,string description,bool active,bool cannotchangepassword,bool passwordneverexpires,string defaultGroup)
   {
       string result = "success";
       try
       {
           using (System.DirectoryServices.DirectoryEntry root = new  DirectoryEntry("WinNT://" + System.Environment.MachineName.Trim().ToUpper() + ",computer"))
           {
           // Any exception from Find is taken to mean the user does not exist, so the code goes on
           // to create it.
           bool userexists = false;
           try
           {
               using (DirectoryEntry existing = root.Children.Find(username, "user"))
               {
               if (existing != null)
               {
                   userexists = true;
               }
               }
           }
           catch (Exception x)
           {
               userexists = false;
           }
           if (!userexists)
           {
               // Password, description and flags are set on the new entry before CommitChanges
               // saves it. The group step afterwards uses the saved account's Path.
               using (DirectoryEntry Local_user = root.Children.Add(username, "user"))
               {
               // sets password 
               Local_user.Invoke("SetPassword", new object[] { password });



               //sets description properties
               if (description.Trim() != "")
               {
                   Local_user.Invoke("Put", new object[] { "Description", description });
               }

               // cannot change password
               const int ADS_UF_PASSWD_CANT_CHANGE = 0x40;

               // password will never expire
               const int ADS_UF_DONT_EXPIRE_PASSWD = 0x10000;

               // Addition works as OR here because the bits do not overlap. With both options set,
               // the value is 0x10000 + 0x40 = 0x10040; if active is false, the disable bit 0x2 is
               // then ORed in, giving 0x10042.
               int userFlags = 0;
               if (cannotchangepassword && passwordneverexpires)
               {
                   userFlags = (ADS_UF_DONT_EXPIRE_PASSWD + ADS_UF_PASSWD_CANT_CHANGE);
               }
               else
               {
                   if (cannotchangepassword)
                   {
                       userFlags = ADS_UF_PASSWD_CANT_CHANGE;
                   }

                   else if (passwordneverexpires)
                   {
                       userFlags = ADS_UF_DONT_EXPIRE_PASSWD;
                   }
               }
               if (!active)
               {
                   int ADS_UF_ACCOUNTDISABLE = 0x0002;
                   userFlags |= ADS_UF_ACCOUNTDISABLE;
               }
               Local_user.Invoke("Put", new object[] { "userFlags", userFlags });
               Local_user.CommitChanges();
               result = "success";
               // An empty or whitespace group name skips this step. If the group lookup or add
               // throws, result becomes that message even though the account is already committed,
               // so BindingProvider's check returns false.
               if (defaultGroup.Trim() != "")
               {
                   try
                   {
                       using (DirectoryEntry grp = root.Children.Find(defaultGroup, "group"))
                       {


                       if (grp != null)
                       {
                           grp.Invoke("Add", new object[] { Local_user.Path.ToString() });
                       }
                       }
                   }
                   catch (Exception xx)
                   {
                       result = xx.Message;
                   }
               }
               }
           }
           else
           {
               result = "User already exists!";
           }
           }
       }
       catch (Exception ex)
       {
           // Errors from binding to the machine or from adding, setting or committing the account
           // return their message here.
           result = ex.Message;
       }
       return result;
   }

   /// <summary>
   /// A name that Find cannot resolve lands in the catch and returns false, as does any error
   /// during removal.
   /// </summary>
   public static bool DeleteUser(string username)
   {
       bool result = false;
       try
       {
           using (System.DirectoryServices.DirectoryEntry root = new System.DirectoryServices.DirectoryEntry("WinNT://" + System.Environment.MachineName.Trim().ToUpper() + ",computer"))
           using (DirectoryEntry user = root.Children.Find(username, "user"))
           {
           if (user != null)
           {
               root.Children.Remove(user);
               result = true;
           }
           }

       }
       catch (Exception ex)
       {
           string cc = ex.Message;
       }
       return result;
   }

}
