using Newtonsoft.Json.Serialization;
using RennoVex.Models;
using RennoVex.Patient.Params;

var builder = WebApplication.CreateBuilder(args);

// JSON keys stay exactly as the properties are declared, and a [DataContract] class writes
// only its [DataMember]s: the wire format the apps already read.
builder.Services.AddControllers()
    .AddNewtonsoftJson(options => options.SerializerSettings.ContractResolver = new DefaultContractResolver());

var app = builder.Build();

// The outside services' addresses and keys, from appsettings.json or the environment.
ServiceSettings.Configuration = app.Configuration;

using (var context = new mangemen_norvefenContext())
{
    context.Database.EnsureCreated();
}

app.MapControllers();

app.Run();

public partial class Program { }
