/*
 * Declares the data shapes for patient profiles, login results, payment packages, registration and
 * corporate panel records, and every member is a string. For classes marked DataContract,
 * DataContract serializers read and write only the members marked DataMember. The Wrap classes
 * carry no attributes and each holds one property. A payload that nests the inner contract under
 * that property's name can be read through the wrapper. LoginDataContract1 nests a
 * PatientProfileDataContract1 as CustomerProfile. Ages, prices, counts and dates travel as text,
 * so callers do any parsing.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using RennoVex.Patient.Params;

namespace RennoVex.Patient;



/// <summary>
/// Carries both the personal profile and the package state, including TotalVideoCalls and
/// TotalVoiceCalls next to VideoCalls and VoiceCalls. It also has its own ResponseCode and Message,
/// so the profile can carry a status without an outer wrapper.
/// </summary>
[DataContract]
public class PatientProfileDataContract1
{
    [DataMember]
    public string ApplicationUserId { get; set; }

    [DataMember]
    public string FirstName { get; set; }

    [DataMember]
    public string LastName { get; set; }

    [DataMember]
    public string Email { get; set; }

    [DataMember]
    public string Gender { get; set; }

    [DataMember]
    public string Country { get; set; }

    [DataMember]
    public string City { get; set; }

    [DataMember]
    public string Age { get; set; }

    [DataMember]
    public string Weight { get; set; }

    [DataMember]
    public string Disease { get; set; }

    [DataMember]
    public string Height { get; set; }

    /// <summary>
    /// Member names are the serialized keys, so renaming this property, spelling included, stops it
    /// binding to payloads that use the current name.
    /// </summary>
    [DataMember]
    public string MartialStatusandFamily { get; set; }

    [DataMember]
    public string PackageSubscribed { get; set; }

    [DataMember]
    public string PackageId { get; set; }
    
    [DataMember]
    public string PackageStatus { get; set; }

    [DataMember]
    public string TotalVideoCalls { get; set; }

    [DataMember]
    public string TotalVoiceCalls { get; set; }

    [DataMember]
    public string VideoCalls { get; set; }

    [DataMember]
    public string VoiceCalls { get; set; }

    [DataMember]
    public string PackageDateTo { get; set; }

    [DataMember]
    public string PackageDateFrom { get; set; }

    [DataMember]
    public string PackagePrice { get; set; }

    [DataMember]
    public string MobileNumber { get; set; }

    [DataMember]
    public string ResponseCode { get; set; }

    [DataMember]
    public string EmployeeCode { get; set; }

    [DataMember]
    public string Message { get; set; }

}


/// <summary>
/// Has no DataContract attribute, so the property name LoginResult itself is the key the inner
/// login contract binds under.
/// </summary>
public class WrapResponseLogin
{
    public LoginDataContract1 LoginResult { get; set; }
}

[DataContract]
public class LoginDataContract1
{
    [DataMember]
    public string ResponseCode { get; set; }

    [DataMember]
    public string Message { get; set; }

    /// <summary>
    /// Null when the payload has no CustomerProfile key, so check it even when ResponseCode is set.
    /// </summary>
    [DataMember]
    public PatientProfileDataContract1 CustomerProfile { get; set; }
}

/// <summary>
/// A narrower profile than PatientProfileDataContract1. It adds Freecall and drops PackageId,
/// PackageStatus, the two totals, PackagePrice, ResponseCode, Message and EmployeeCode.
/// </summary>
[DataContract]
public class PatientProfileAppContract
{
    [DataMember]
    public string ApplicationUserId { get; set; }

    [DataMember]
    public string FirstName { get; set; }

    [DataMember]
    public string LastName { get; set; }

    [DataMember]
    public string Email { get; set; }

    [DataMember]
    public string Gender { get; set; }

    [DataMember]
    public string Country { get; set; }

    [DataMember]
    public string City { get; set; }

    [DataMember]
    public string Age { get; set; }

    [DataMember]
    public string Weight { get; set; }

    [DataMember]
    public string Disease { get; set; }

    [DataMember]
    public string Height { get; set; }

    [DataMember]
    public string MartialStatusandFamily { get; set; }

    [DataMember]
    public string Freecall { get; set; }

    [DataMember]
    public string MobileNumber { get; set; }

    [DataMember]
    public string PackageSubscribed { get; set; }

    [DataMember]
    public string VideoCalls { get; set; }

    [DataMember]
    public string VoiceCalls { get; set; }

    [DataMember]
    public string PackageDateTo { get; set; }

    [DataMember]
    public string PackageDateFrom { get; set; }
}




public class WrapAddPaymentDetails
{
    public PackageDetails AddPaymentDetailsResult { get; set; }
}

/// <summary>
/// Holds the same package fields as the profile, but with RemainingVideoCalls and
/// RemainingVoiceCalls in place of VideoCalls and VoiceCalls. It also carries ResponseCode and
/// Message.
/// </summary>
[DataContract]
public class PackageDetails
{
    [DataMember]
    public string PackageSubscribed { get; set; }

    [DataMember]
    public string PackageId { get; set; }

    [DataMember]
    public string PackageStatus { get; set; }

    [DataMember]
    public string TotalVideoCalls { get; set; }

    [DataMember]
    public string TotalVoiceCalls { get; set; }

    [DataMember]
    public string RemainingVideoCalls { get; set; }

    [DataMember]
    public string RemainingVoiceCalls { get; set; }

    [DataMember]
    public string PackageDateTo { get; set; }

    [DataMember]
    public string PackageDateFrom { get; set; }

    [DataMember]
    public string PackagePrice { get; set; }

    [DataMember]
    public string ResponseCode { get; set; }

    [DataMember]
    public string Message { get; set; }

}







public class WrapPatientProfileDataContract2
{
    /// <summary>
    /// The property name is the key this wrapper binds to, so it must match the payload letter for
    /// letter.
    /// </summary>
    public PatientProfileDataContract2 RegistrarionResult { get; set; }
}

/// <summary>
/// Declares no DataMember, so it serializes as an empty object and deserializing it keeps none of
/// the response's fields.
/// </summary>
[DataContract]
public class PatientProfileDataContract2
{
}

/// <summary>
/// Ties a corporate panel entry to a patient through PatientProfileId. The company and the
/// relationship each come as both a name and an id string.
/// </summary>
[DataContract]
public class CorporateDataContract
{
    [DataMember]
    public string CNIC { get; set; }

    [DataMember]
    public string CorporatePanelCompany { get; set; }
    
    [DataMember]
    public string CorporatePanelCompanyId { get; set; }

    [DataMember]
    public string CorporatePanelRelationshipId { get; set; }

    [DataMember]
    public string CorporatePanelRelationship { get; set; }

    [DataMember]
    public string EmployeeNo { get; set; }

    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string PatientProfileId { get; set; }

    /// <summary>
    /// Lowercase unlike its siblings; it is serialized under exactly this name.
    /// </summary>
    [DataMember]
    public string result { get; set; }

}
