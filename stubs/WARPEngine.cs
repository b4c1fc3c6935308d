// Stand-in for WARP's warpengine.dll COM server (not to be had here): plain classes
// with the members TS_Control calls, keeping each value it is handed.
using System.Collections.Generic;

namespace WARPEngine
{
    public class Transport
    {
        public string ToID;
        public ClientApp ClientApp;
        public RemoteCommands RemoteCommands;
        public TransactionRequests TransactionRequests;

        public void set_ClientApp(ref ClientApp value) { ClientApp = value; }
        public void set_RemoteCommands(ref RemoteCommands value) { RemoteCommands = value; }
        public void set_TransactionRequests(ref TransactionRequests value) { TransactionRequests = value; }
    }

    public class ClientApp
    {
        public string Org, Name, Version;
    }

    public class RemoteCommand
    {
        public string RemoteCommandText, Product;
    }

    public class RemoteCommands : List<RemoteCommand>
    {
        public void AddItem(ref RemoteCommand item) { Add(item); }
    }

    public class TransactionRequest
    {
        public Transactions Transactions;
        public Customer Customer;
        public Producer Producer;

        public void set_Transactions(Transactions value) { Transactions = value; }
        public void set_Customer(ref Customer value) { Customer = value; }
        public void set_Producer(ref Producer value) { Producer = value; }
    }

    public class TransactionRequests : List<TransactionRequest>
    {
        public void AddTransactionRequest(ref TransactionRequest item) { Add(item); }
    }

    public class Transactions : List<object>
    {
        public void Add(ref object item) { base.Add(item); }
    }

    public class Customer
    {
        public Entity Entity;
        public Addresses Addresses;
        public Phones Phones;

        public void set_Entity(ref Entity value) { Entity = value; }
        public void set_Addresses(ref Addresses value) { Addresses = value; }
        public void set_Phones(ref Phones value) { Phones = value; }
    }

    public class Producer
    {
        public string PlacingOffice;
        public Addresses Addresses;

        public void set_Addresses(ref Addresses value) { Addresses = value; }
    }

    public class Entity
    {
        public string FirstName, LastName, AttentionLine, Commercial_Name1;
    }

    public class Address
    {
        public string Address1, Address2, City, State, ZipCode;
    }

    public class Addresses : List<Address>
    {
        public void AddAddress(ref Address item) { Add(item); }
    }

    public class Phone
    {
        public string PhoneNumber, PhoneType;
    }

    public class Phones : List<Phone>
    {
        public void AddPhone(ref Phone item) { Add(item); }
    }
}
