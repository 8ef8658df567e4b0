/*
 * The EF Core context over the app's tables: one DbSet per stored entity, a connection from
 * DB().connectionString, and a model adjusted where EF's conventions fall short. Program builds
 * one at start-up and calls EnsureCreated, so the schema comes from this model, with each table
 * named after its DbSet property (AspNetUsers, DeviceTokens and so on). Each instance configures
 * itself, so contexts are created with new and take no options.
 */
using Microsoft.EntityFrameworkCore;
using RennoVex.Patient.Params;

namespace RennoVex.Models
{
    public partial class mangemen_norvefenContext : DbContext
    {
        public mangemen_norvefenContext()
        {
        }

        /// <summary>
        /// Navigations not set up below, such as PrescribeDetial.MedicineName with MedicineNameId
        /// or WeeklySubscription.InsuranceProduct, are left to EF's naming conventions.
        /// </summary>
        public virtual DbSet<AllergiesList> AllergiesLists { get; set; }
        public virtual DbSet<AspNetUser> AspNetUsers { get; set; }
        public virtual DbSet<CityNames1> CityNames1s { get; set; }
        public virtual DbSet<CompanyCode> CompanyCodes { get; set; }
        public virtual DbSet<Consultation> Consultations { get; set; }
        public virtual DbSet<CountryName> CountryNames { get; set; }
        public virtual DbSet<DeiseaseCategory> DeiseaseCategories { get; set; }
        public virtual DbSet<DeviceToken> DeviceTokens { get; set; }
        public virtual DbSet<DiseaseList> DiseaseLists { get; set; }
        public virtual DbSet<DoctorDeviceToken> DoctorDeviceTokens { get; set; }
        public virtual DbSet<DoctorProfile> DoctorProfiles { get; set; }
        public virtual DbSet<DoctorQualificationNews> DoctorQualificationNews { get; set; }
        public virtual DbSet<DoctorQualification> DoctorQualifications { get; set; }
        public virtual DbSet<DoctorSlot> DoctorSlots { get; set; }
        public virtual DbSet<DoctorSpecialty> DoctorSpecialties { get; set; }
        public virtual DbSet<Doctorbookingnews> Doctorbookingnews { get; set; }
        public virtual DbSet<Doctorbooking> Doctorbookings { get; set; }
        public virtual DbSet<Doctorbookingschedule> Doctorbookingschedules { get; set; }
        public virtual DbSet<FeedBack> FeedBacks { get; set; }
        public virtual DbSet<InsuranceProduct> InsuranceProducts { get; set; }
        public virtual DbSet<MedicineName> MedicineNames { get; set; }
        public virtual DbSet<NorvefenSdkfeedback> NorvefenSdkfeedbacks { get; set; }
        public virtual DbSet<PatientBooking> PatientBookings { get; set; }
        public virtual DbSet<PatientDisease> PatientDiseases { get; set; }
        public virtual DbSet<PatientProfile> PatientProfiles { get; set; }
        public virtual DbSet<PatientQuestion> PatientQuestions { get; set; }
        public virtual DbSet<PaymentBankDetail> PaymentBankDetails { get; set; }
        public virtual DbSet<PrescribeDetial> PrescribeDetials { get; set; }
        public virtual DbSet<TrendingTopicDetail> TrendingTopicDetails { get; set; }
        public virtual DbSet<TrendingTopic> TrendingTopics { get; set; }
        public virtual DbSet<WeeklySubscription> WeeklySubscriptions { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The same database as the raw SQL in Logic.
            optionsBuilder.UseSqlServer(new DB().connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Profiles are keyed by the identity user's Id; DoctorId, PatientId and
            // PatientProfileId elsewhere hold that value.
            modelBuilder.Entity<DoctorProfile>().HasKey(e => e.ApplicationUserId);
            // PatientProfile, like DoctorProfile, has no Id property, so without these calls EF's
            // conventions find no key for either.
            modelBuilder.Entity<PatientProfile>().HasKey(e => e.ApplicationUserId);
            // Cityid is neither Id nor CityNames1Id, the names EF looks for, so the key is set
            // here.
            modelBuilder.Entity<CityNames1>().HasKey(e => e.Cityid);

            // CityNames1 has no navigation back to its country, hence WithOne() with no argument,
            // and its non-nullable CountryId makes every city need a country.
            modelBuilder.Entity<CountryName>()
                .HasMany(e => e.CityNames1s).WithOne().HasForeignKey(e => e.CountryId);
            // The foreign key DoctorId refers to DoctorProfile's key ApplicationUserId; both are
            // strings.
            modelBuilder.Entity<DoctorProfile>()
                .HasMany(e => e.Doctorbookingschedules).WithOne().HasForeignKey(e => e.DoctorId);
            // TrendingDoctorSpecialtyId is nullable, so this link is optional;
            // TrendingTopic.CategoryId gets no relationship here.
            modelBuilder.Entity<DoctorSpecialty>()
                .HasMany(e => e.TrendingTopics).WithOne().HasForeignKey(e => e.TrendingDoctorSpecialtyId);
        }
    }
}
